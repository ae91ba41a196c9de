// Stand-in for Android.Content, Android.Content.Res and Android.Content.PM: contexts, intents,
// shared preferences kept in a file of the device, and the asset manager over the app's Assets/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Type activityType)
        {
            ActivityType = activityType;
        }

        public Type ActivityType { get; }
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string SearchService = "search";
        public const string InputMethodService = "input_method";

        public virtual Android.Content.Res.AssetManager Assets
        {
            get { return Device.Current.Assets; }
        }

        public virtual ContentResolver ContentResolver
        {
            get { return Device.Current.ContentResolver; }
        }

        public virtual Context ApplicationContext
        {
            get { return Android.App.Application.Context; }
        }

        public virtual Android.Content.Res.Resources Resources
        {
            get { return Device.Current.Resources; }
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return Device.Current.GetSharedPreferences(name);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return Device.Current.GetSystemService(name);
        }

        public virtual void StartActivity(Intent intent)
        {
            Device.Current.StartActivity(intent);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSearch = "android.intent.action.SEARCH";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        /// <summary>
        /// The activity class of an explicit intent; null for an implicit one.
        /// </summary>
        public Type Component { get; set; }

        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Java.Lang.ICharSequence value)
        {
            Extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            object value;
            return Extras.TryGetValue(name, out value) ? value as string : null;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>
    /// Preferences kept as Android keeps them: an XML map in shared_prefs/NAME.xml of the data folder.
    /// </summary>
    internal class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private readonly string file;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SharedPreferences(string file)
        {
            this.file = file;
            // Only string entries are read back in this stub, whereas Android also loads the int,
            // long, float, boolean and string-set entries of the same file.
            if (File.Exists(file))
                foreach (XElement element in XDocument.Load(file).Root.Elements("string"))
                    values[(string)element.Attribute("name")] = element.Value;
        }

        public string GetString(string key, string defValue)
        {
            lock (values)
                return values.TryGetValue(key, out string value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences preferences;
            private readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                // Storing null keeps the key with a null value in this stub, unlike Android, where
                // PutString with a null value removes the key.
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// A failed write throws here instead of returning false as Android's Commit does, so
            /// this stub returns true whenever it returns.
            /// </summary>
            public bool Commit()
            {
                lock (preferences.values)
                {
                    foreach (var change in changes)
                        preferences.values[change.Key] = change.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                    new XDocument(new XElement("map", preferences.values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(preferences.file);
                }
                return true;
            }
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        private readonly string root;

        public AssetManager(string root)
        {
            this.root = root;
        }

        /// <summary>
        /// Throws an IOException (FileNotFoundException) for a missing asset.
        /// </summary>
        public Stream Open(string fileName)
        {
            string path = Path.Combine(root, fileName);
            if (!File.Exists(path))
                throw new FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }

    public class Resources : Java.Lang.Object
    {
        public Resources(Android.Util.DisplayMetrics displayMetrics)
        {
            DisplayMetrics = displayMetrics;
        }

        public Android.Util.DisplayMetrics DisplayMetrics { get; }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }
}
