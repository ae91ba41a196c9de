/*
 * Declares the abstract platform surface for file, resource and setting storage. It is reached
 * through a settable static Instance that holds null until an implementation is assigned. Files
 * and resources are addressed by a path plus a name, and settings by a key.
 */
using System;

namespace FileSystem {
    public abstract class Context
    {
        /// <summary>
        /// Every caller goes through this one shared slot, so assigning it again swaps the
        /// implementation for all later calls.
        /// </summary>
        public static Context Instance { get; set; }
        
        public abstract void CreateDirectory(string path);
        public abstract Boolean FileExists(string path, string name);
        public abstract byte[] GetFile(string path, string name);
        public abstract void SaveFile(string path, string name, byte[] contents);
        public abstract void DeleteFile(string path, string name);
        public abstract Boolean ResourceExists(string path, string name);
        public abstract byte[] GetResource(string path, string name);
        public abstract Object GetSetting(string key);
        public abstract void SaveSetting(string key, Object setting);
        public abstract Uri GetURI(string path, string name);
        public abstract string GetUDID();
    
    }
}
