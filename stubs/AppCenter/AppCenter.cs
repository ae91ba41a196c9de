// Stand-in for the App Center SDK (Microsoft.AppCenter, .Analytics, .Crashes): no App Center
// service is reached. Start records which services run; each event or error sent to a started
// service is kept in Sent, in order, with its properties, for the device to print and tests to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        private static readonly List<Type> started = new List<Type>();

        public static string AppSecret { get; private set; }

        public static List<Record> Sent { get; } = new List<Record>();

        public static void Start(string appSecret, params Type[] services)
        {
            lock (Sent)
            {
                AppSecret = appSecret;
                started.AddRange(services);
            }
        }

        internal static void Send(Type service, string kind, string name, IDictionary<string, string> properties)
        {
            lock (Sent)
            {
                // As with the real SDK, nothing is sent by a service that was not started.
                if (started.Contains(service))
                    Sent.Add(new Record(kind, name, properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties)));
            }
        }

        /// <summary>
        /// Copy of what was sent from position from on, safe to read while the app sends more.
        /// </summary>
        public static List<Record> SentSince(int from)
        {
            lock (Sent)
                return Sent.Skip(from).ToList();
        }

        public class Record
        {
            public string Kind { get; }
            public string Name { get; }
            public Dictionary<string, string> Properties { get; }

            public Record(string kind, string name, Dictionary<string, string> properties)
            {
                Kind = kind;
                Name = name;
                Properties = properties;
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            AppCenter.Send(typeof(Analytics), "event", name, properties);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            AppCenter.Send(typeof(Crashes), "error", exception.GetType().Name + ": " + exception.Message, properties);
        }
    }
}
