// The device stand-in: a console program that plays an Android phone. It loads the app, starts its
// launcher activity, prints the screen as text after each typed command and takes the user's
// commands: tap N, menu LABEL, search TEXT, back, screen, quit.
using System;
using System.IO;
using System.Reflection;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Environment.GetEnvironmentVariable("DEVICE_DATA") ?? "device-data";
            string app = Path.Combine(AppContext.BaseDirectory, "AndroidClient.dll");
            string assets = null;
            int width = 1080, height = 1920;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": data = args[i + 1]; break;
                    case "--app": app = args[i + 1]; break;
                    case "--assets": assets = args[i + 1]; break;
                    case "--width": width = int.Parse(args[i + 1]); break;
                    case "--height": height = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: Device [--data DIR] [--app AndroidClient.dll] [--assets DIR] [--width PX] [--height PX]");
                        return 2;
                }
            }

            var phone = new Phone(Assembly.LoadFrom(app), data, width, height, assets);
            Console.Write(phone.Start());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "")
                    continue;
                if (line == "quit")
                    break;
                Console.WriteLine("> " + line);
                Console.Write(phone.Execute(line));
            }
            return 0;
        }
    }
}
