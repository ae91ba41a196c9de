/*
 * Runs Device.dll through dotnet in a child process, with its own temporary data folder and,
 * optionally, a separate copy of the assets. Run feeds it semicolon-separated commands on standard
 * input and returns everything it printed. LastScreen cuts that output down to the final screen.
 * Assets and Run share the folder named after Data, and Dispose deletes both folders.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace AndroidClient.Tests
{
    /// <summary>
    /// Runs the device stand-in as the README starts it, in its own process (the app keeps its state
    /// in statics), types the commands and returns what the screen printed.
    /// </summary>
    public sealed class DeviceRun : IDisposable
    {
        public DeviceRun()
        {
            Data = Path.Combine(Path.GetTempPath(), "androidclient-device-" + Guid.NewGuid().ToString("N"));
        }

        public string Data { get; }

        public string AppStorage
        {
            get { return Path.Combine(Data, "files"); }
        }

        /// <summary>
        /// A copy of the app's assets with each replacement made in the named document.
        /// </summary>
        public string Assets(string document, string from, string to)
        {
            // The assets copy sits beside Data as Data plus "-assets". It is copied only on the
            // first call, so later calls edit the already-edited copy and their replacements add
            // up.
            string assets = Path.Combine(Data + "-assets");
            if (!Directory.Exists(assets))
                AppOnDevice.CopyFolder(Path.Combine(AppContext.BaseDirectory, "Assets"), assets);
            string file = Path.Combine(assets, document);
            string text = File.ReadAllText(file);
            // A test whose search text no longer matches fails here, instead of running the app on
            // unchanged assets.
            if (!text.Contains(from))
                throw new ArgumentException(from + " is not in " + document);
            File.WriteAllText(file, text.Replace(from, to));
            return assets;
        }

        public string Run(string commands, string assets = null, params string[] options)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Device.dll"));
            start.ArgumentList.Add("--data");
            start.ArgumentList.Add(Data);
            // Device reads its arguments two at a time, so options must come as name and value
            // pairs or the pairing of --assets shifts.
            foreach (string option in options)
                start.ArgumentList.Add(option);
            if (assets != null)
            {
                start.ArgumentList.Add("--assets");
                start.ArgumentList.Add(assets);
            }
            using (var process = Process.Start(start))
            {
                // Closing standard input makes Device's ReadLine return null, so the child ends
                // even without a "quit" command.
                process.StandardInput.Write(commands.Replace(";", "\n") + "\n");
                process.StandardInput.Close();
                // Standard error is drained in the background while standard output is read to its
                // end, so neither pipe can fill up and stall the child.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("the device did not quit: " + output);
                }
                // A crash printed as "FATAL EXCEPTION" counts as a failure even when the exit code
                // is 0.
                if (process.ExitCode != 0 || output.Contains("FATAL EXCEPTION"))
                    throw new Exception("the device failed (" + process.ExitCode + "): " + output + error.Result);
                return output;
            }
        }

        /// <summary>
        /// The screen printed after the last command (or the first screen when none was typed).
        /// </summary>
        public static string LastScreen(string output)
        {
            // Device echoes each command as "> command". For "A\n> tap 1\nB\n", last is 1, the
            // next newline is at 9, and "B\n" is returned.
            int last = output.LastIndexOf("\n> ", StringComparison.Ordinal);
            return last < 0 ? output : output.Substring(output.IndexOf('\n', last + 1) + 1);
        }

        public void Dispose()
        {
            foreach (string folder in new[] { Data, Data + "-assets" })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
        }
    }
}
