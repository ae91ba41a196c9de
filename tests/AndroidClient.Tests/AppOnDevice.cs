using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace AndroidClient.Tests
{
    /// <summary>
    /// The app started once in this process on the device stand-in (a temporary data folder), with
    /// the mobile API stand-in on a free loopback port that the app's platform document points at.
    /// The app keeps its state in statics, so every in-process test shares this one start.
    /// </summary>
    public sealed class AppOnDevice : IDisposable
    {
        public AppOnDevice()
        {
            Folder = Path.Combine(Path.GetTempPath(), "androidclient-tests-" + Guid.NewGuid().ToString("N"));
            ServerData = Path.Combine(Folder, "server");
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "data"), ServerData);

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new MobileApi.Server("http://127.0.0.1:" + port + "/", ServerData);
            Server.Start();

            string assets = Path.Combine(Folder, "assets");
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "Assets"), assets);
            string platform = Path.Combine(assets, "PlatformSpecificInfo.xml");
            File.WriteAllText(platform, File.ReadAllText(platform).Replace("http://127.0.0.1:8090/", "http://127.0.0.1:" + port + "/"));

            Phone = new Device.Phone(typeof(AndroidClient.AndroidContext).Assembly, Path.Combine(Folder, "device"), assetsFolder: assets);
            Screen = Phone.Start();
        }

        public string Folder { get; }
        public string ServerData { get; }
        public MobileApi.Server Server { get; }
        public Device.Phone Phone { get; }
        public string Screen { get; }

        public string AppStorage
        {
            get { return Path.Combine(Folder, "device", "files"); }
        }

        public static void CopyFolder(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }

        /// <summary>
        /// Polls until value gives something other than null, as a user who waits for an answer.
        /// </summary>
        public static T WaitFor<T>(Func<T> value, int milliseconds = 20000) where T : class
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            T result;
            while ((result = value()) == null && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            return result;
        }

        public void Dispose()
        {
            Server.Dispose();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("app on device")]
    public class AppOnDeviceCollection : ICollectionFixture<AppOnDevice>
    {
    }
}
