/*
 * Declares read access to a document's parts: settable Wallpaper, CoachMarks and Search models,
 * string-keyed Entity dictionaries for scripts, styles, images and content pages, and lookups by
 * id that return text, bytes, an IndexElement or a Menu.
 */
using Shared.Model;
using System.Collections.Generic;

namespace Shared.DataAccessLayer
{
    interface IDocumentRepository
    {
        Wallpaper Wallpaper { get; set; }
        CoachMarks CoachMarks { get; set; }
        Search Search { get; set; }

        Dictionary<string, Entity> GetScripts();
        List<Frame> GetSplash();
        Dictionary<string, Entity> GetStyles();
        Dictionary<string, Entity> GetImages();
        void GetIndex();
        List<Page> GetIndexAsList();
        IndexElement GetNode(string id);
        string GetStyle(string id);
        byte[] GetImage(string id);
        string GetScript(string id);
        Dictionary<string, Entity> GetContentPages();
        string GetContentPage(string id);
        void GetMenus();
        Menu GetMenu(string id);
    }
}
