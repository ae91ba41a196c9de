/*
 * Backs the FileSystem.Context operations on Android. Writable files live under the app data
 * directory, read-only resources come from the APK assets through AssetManager, and settings go
 * into a private shared-preferences store. The constructor fills the three fields that all later
 * calls depend on. File methods resolve path and name against basePath, while resource methods
 * resolve them against the asset root. Settings are saved as type-tagged strings so GetSetting can
 * rebuild the original bool, int or string.
 */
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FileSystem;

namespace AndroidClient {
    public class AndroidContext : FileSystem.Context {
        private AssetManager assetManager;
        private string basePath;
        Android.Content.ISharedPreferences settings;

        public AndroidContext() {
            assetManager = Android.App.Application.Context.Assets;
            basePath = Xamarin.Essentials.FileSystem.AppDataDirectory;
            settings = Android.App.Application.Context.GetSharedPreferences("AndroidClientPrefs", Android.Content.FileCreationMode.Private);
        }
        /// <summary>
        /// Errors are swallowed, so a directory that could not be made only shows up when a later
        /// write fails.
        /// </summary>
        public override void CreateDirectory(string path) {
            try {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(basePath, path));
            }
            catch (System.Exception) {
                //do nothing
            }
        }

        /// <summary>
        /// Checks only for a file, so a directory at that path gives false.
        /// </summary>
        public override bool FileExists(string path, string name) {
            if (System.IO.File.Exists(System.IO.Path.Combine(basePath, System.IO.Path.Combine(path, name)))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null both for a missing file and for any SystemException, so callers cannot tell
        /// the two apart.
        /// </summary>
        public override byte[] GetFile(string path, string name) {
            try {
                string fullPath = System.IO.Path.Combine(basePath, System.IO.Path.Combine(path, name));
                if (System.IO.File.Exists(fullPath)) {
                    using (System.IO.FileStream file = System.IO.File.Open(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
                        byte[] newArray = new byte[file.Length];
                        file.Read(newArray, 0, (int)file.Length);
                        file.Close();
                        return newArray;
                    }
                }
                return null;
            }
            catch (System.SystemException) {
                return null;
            }
        }

        public override void SaveFile(string path, string name, byte[] contents) {
            try {
                // The target directory is created on demand, so callers may save into folders that
                // do not exist yet. File.Create then replaces any existing file.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(basePath, path))) {
                    CreateDirectory(path);
                }
                using (System.IO.FileStream file = System.IO.File.Create(System.IO.Path.Combine(basePath, System.IO.Path.Combine(path, name)))) {
                    file.Write(contents, 0, contents.Length);
                    file.Close();
                }
            }
            catch (System.SystemException) {
                // The caller is told, so it does not count the file as saved.
                throw;
            }
        }

        /// <summary>
        /// A missing file is not an error; the call does nothing.
        /// </summary>
        public override void DeleteFile(string path, string name) {
            string combinedPath = System.IO.Path.Combine(basePath, System.IO.Path.Combine(path, name));
            if (System.IO.File.Exists(combinedPath)) {
                System.IO.File.Delete(combinedPath);
            }
        }

        /// <summary>
        /// Asset paths are relative to the asset root, not to basePath, so a file saved with
        /// SaveFile is never found here.
        /// </summary>
        public override bool ResourceExists(string path, string name) {
            string combinedPath = System.IO.Path.Combine(path, name);
            try {
                // AssetManager.Open throws IOException when the asset is missing, so that
                // exception means it does not exist. The opened asset is closed again.
                using (System.IO.Stream asset = assetManager.Open(combinedPath)) {
                    if (asset != null) {
                        return true;
                    }
                }
                return false;
            }
            catch (System.IO.IOException) {
                return false;
            }
        }

        public override byte[] GetResource(string path, string name) {
            try {
                string combinedPath = System.IO.Path.Combine(path, name);
                // The asset is read as text and re-encoded as UTF-8, so callers get encoded text
                // rather than a direct stream copy.
                System.IO.StreamReader sr = new System.IO.StreamReader(assetManager.Open(combinedPath));
                string fileContents = sr.ReadToEnd();
                sr.Close();
                return System.Text.Encoding.UTF8.GetBytes(fileContents);
            }
            catch(System.SystemException) {
                return null;
            }
        }

        /// <summary>
        /// Decodes the prefix written by SaveSetting: "int:5" gives a boxed int 5 and "bool:True"
        /// gives true. A missing key or an unknown prefix gives null.
        /// </summary>
        public override object GetSetting(string key) {
            object result = null;
            string setting = settings.GetString(key, null);
            if (setting != null) {
                if (setting.StartsWith("bool:")) {
                    result = bool.Parse(setting.Replace("bool:", ""));
                }
                if (setting.StartsWith("int:")) {
                    result = int.Parse(setting.Replace("int:", ""));
                }
                if (setting.StartsWith("string:")) {
                    result = setting.Replace("string:", "");
                }
            }
            return result;
        }
        /// <summary>
        /// Only bool, int and string get a tagged entry; any other value writes nothing, but Commit
        /// still runs.
        /// </summary>
        public override void SaveSetting(string key, object setting) {
            Android.Content.ISharedPreferencesEditor editor = settings.Edit();
            if (setting is bool) {
                editor.PutString(key, "bool:" + setting.ToString());
            }
            if (setting is int) {
                editor.PutString(key, "int:" + setting.ToString());
            }
            if (setting is string) {
                editor.PutString(key, "string:" + (string)setting);
            }
            editor.Commit();
        }

        public override System.Uri GetURI(string path, string name) {
            return new System.Uri(System.IO.Path.Combine("file://" + basePath, System.IO.Path.Combine(path, name)), System.UriKind.Absolute);
        }

        public override string GetUDID() {
            string udid = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
            Android.Util.Log.Info("GetUDID", udid);
            // If the id is null or equals "android_id" in any case, the fixed hex string below is
            // used instead.
            if (udid == null || udid.ToLower() == "android_id") {
                udid = "0123456789ABCDEF";
            }
            // Each pair of hex characters becomes one byte, so "0a1b" gives the bytes 0x0A and
            // 0x1B.
            int NumberChars = udid.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2) {
                bytes[i / 2] = System.Convert.ToByte(udid.Substring(i, 2), 16);
            }
            System.Security.Cryptography.SHA1Managed sha1 = new System.Security.Cryptography.SHA1Managed();
            // The 20-byte SHA-1 digest becomes uppercase hex with the dashes removed, which gives
            // a 40-character id.
            return System.BitConverter.ToString(sha1.ComputeHash(bytes)).Replace("-", "");
        }
    }
}
