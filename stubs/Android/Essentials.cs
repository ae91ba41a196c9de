// Stand-in for Xamarin.Essentials (the served package throws off Android): Platform.Init and the
// app data folder, which is files/ in the device's data folder.
using System.IO;
using Android.Host;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Android.App.Activity CurrentActivity { get; private set; }

        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
            CurrentActivity = activity;
        }
    }

    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                string path = Path.Combine(Device.Current.DataFolder, "files");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
