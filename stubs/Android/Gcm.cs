// Stand-in for the GCM client (Gcm.Client): there is no push service here; registration is kept
// as asked and never answered.
using Android.Content;

namespace Gcm.Client
{
    public static class GcmClient
    {
        public static string[] SenderIds { get; private set; }

        public static void CheckDevice(Context context)
        {
        }

        public static void CheckManifest(Context context)
        {
        }

        public static void Register(Context context, params string[] senderIds)
        {
            SenderIds = senderIds;
        }
    }
}
