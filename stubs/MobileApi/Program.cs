// The mobile API stand-in: serves the operations the app calls, as SOAP 1.1 over HTTP, on the
// loopback address it is given, from the folder of documents it is given.
using System;
using System.IO;

namespace MobileApi
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = "http://127.0.0.1:8090/";
            string data = Path.Combine(AppContext.BaseDirectory, "data");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--address": address = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: MobileApi [--address http://127.0.0.1:PORT/] [--data DIR]");
                        return 2;
                }
            }

            using (var server = new Server(address, data))
            {
                server.Start();
                Console.WriteLine("mobile API stand-in on " + address + " with the documents in " + Path.GetFullPath(data) + "; Enter stops it");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
