/*
 * Declares file and settings storage: entities and Uris are looked up by id, file contents are
 * read by id as bytes or text, files are written and deleted by directory path plus name, and
 * named resources are read as bytes.
 */
using Shared.Model;
using System;

namespace Shared.DataAccessLayer
{
    interface IFileRepository
    {
        bool IsInitComplete();
        Entity GetEntityById(string id);
        Uri GetUriFromEntityById(string id);
        void CreateDirectory(string path);
        byte[] GetFileContentsByIdAsBytes(string id);
        string GetFileContentsByIdAsString(string id);
        void SaveFileContentsByLocationAsBytes(string path, string name, byte[] contents);
        void SaveFileContentsByLocationAsString(string path, string name, string contents);
        void DeleteFileContentsByLocation(string path, string name);
        /// <summary>
        /// Settings are stored and returned as object, so callers cast the value they read back.
        /// </summary>
        object GetSettingByKey(string key);
        void SaveSettingByKey(string key, Object setting);
        byte[] GetResourceByName(string path, string name);
        
    }
}
