/*
 * Loads the content document once through DocumentDataContext and answers queries about it. The
 * single instance is built on first use of Repository. Its constructor takes the baseline
 * document's main element and reads the wallpaper, coach mark and search settings into properties.
 * It then builds the index and the menus into dictionaries. The index is walked recursively, with
 * each child starting from its parent's values, and every node and page is filed by id. Splash
 * frames and the script, style, image and content-page groups are not kept: each call reads them
 * again from main.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Shared;
using Shared.Model;

namespace Shared.DataAccessLayer
{
    /// <summary>
    /// The parsed content document: wallpaper, coach marks, search style, the index of nodes and
    /// pages, menus, and the scripts, styles, images and content pages that the pages use.
    /// </summary>
    public sealed class DocumentRepository : IDocumentRepository
    {
        #region Variables
        /// <summary>
        /// Volatile for the double-checked locking in Repository.
        /// </summary>
        private static volatile DocumentRepository _dr;
        DocumentDataContext _document;

        XDocument baseline;
        XDocument update;
        /// <summary>
        /// The element that every reader below works from, chosen once in the constructor.
        /// </summary>
        XElement main;

        /// <summary>
        /// Every node and page of the index by id, and every page in document order.
        /// </summary>
        Dictionary<string, IndexElement> nodes;
        List<Page> pages;
        /// <summary>
        /// Menus by id, filled by GetMenus.
        /// </summary>
        Dictionary<string, Menu> menus;
        #endregion

        /// <summary>
        /// Lazily created singleton; the constructor reads and parses the content file.
        /// </summary>
        public static DocumentRepository Repository
        {
            // syncRoot is a static field that is initialised before any instance exists, so the
            // lock works on the first call even though it is declared at the end of the class.
            get
            {
                if(_dr == null)
                {
                    lock(syncRoot)
                    {
                        if(_dr == null)
                            _dr = new DocumentRepository();
                    }
                }
                return _dr;
            }
        }

        /// <summary>
        /// Set by the constructor; each keeps its defaults when the matching element or attribute
        /// is absent.
        /// </summary>
        public Wallpaper Wallpaper { get; set; }
        public CoachMarks CoachMarks { get; set; }
        public Search Search { get; set; }

        private DocumentRepository()
        {
            #region Load Index
            _document = new DocumentDataContext();
            // The constructor runs under the lock in Repository, so a second caller waits while
            // the document is parsed.
            this.baseline = _document.GetBaselineDocumentData();
            this.update = null;
            #endregion

            if (update == null)
                main = baseline.Root.Element("main");
            else
                main = update.Root.Element("main");

            Wallpaper = new Wallpaper();
            XElement element = main.Element("wallpaper");
            if (element != null)
            {
                if (element.Attribute("color") != null)
                    Wallpaper.Color = Utilities.ConvertCssToColor(element.Attribute("color").Value);
                // The XAttribute-to-double conversion uses XML number rules, so 0.5 parses the
                // same in every locale; text that is not a number throws.
                if (element.Attribute("opacity") != null)
                    Wallpaper.Opacity = (double)element.Attribute("opacity");
                if (element.Attribute("image") != null)
                    Wallpaper.Image = element.Attribute("image").Value;
            }

            CoachMarks = new CoachMarks();
            element = main.Element("coachmarks");
            if (element != null)
            {
                if (element.Attribute("color") != null)
                    CoachMarks.Color = Utilities.ConvertCssToColor(element.Attribute("color").Value);
                if (element.Attribute("opacity") != null)
                    CoachMarks.Opacity = (double)element.Attribute("opacity");
                if (element.Attribute("image") != null)
                    CoachMarks.Image = element.Attribute("image").Value;
            }

            Search = new Search();
            element = main.Element("search");
            if (element != null)
            {
                // A property can't be passed by ref, so the value is copied into a local, filled,
                // and assigned back.
                Characteristics characteristics = Search.Characteristics;
                Utilities.ExtractCharacteristics(element, ref characteristics);
                Search.Characteristics = characteristics;
            }

            GetIndex();
            GetMenus();
        }

        public void GetIndex()
        {
            // Both collections are rebuilt from scratch, so calling GetIndex again reparses the
            // index rather than adding to it.
            nodes = new Dictionary<string, IndexElement>();
            pages = new List<Page>();
            // The index element goes through the same path. Its name is not page, so it becomes
            // the root Node with no parent, and it needs an id like any other element.
            ExtractIndexElement(main.Element("index"), null);
        }

        /// <summary>
        /// Builds a node or page from its element. A child inherits its parent's header, footer,
        /// characteristics and menu, and its own attributes are layered over them.
        /// </summary>
        private IndexElement ExtractIndexElement(XElement element, IndexElement parent)
        {
            IndexElement indexElement;
            // Any element not named page becomes a Node.
            if (element.Name == "page")
                indexElement = new Page();
            else
                indexElement = new Node();

            // The id is required; if it is missing, .Value on null throws here.
            indexElement.Id = element.Attribute("id").Value;
            indexElement.Label = element.Attribute("label") != null ? element.Attribute("label").Value : string.Empty;
            // An explicit menu attribute wins; otherwise the parent's menu is used, and null at
            // the root.
            indexElement.Menu = element.Attribute("menu") != null ? element.Attribute("menu").Value : (parent != null ? parent.Menu : null);
            // A missing header or footer is replaced by an empty element, so the extraction still
            // runs and can take its values from the parent.
            indexElement.Header = Utilities.ExtractHeader(element.Element("header") ?? new XElement("header"), parent);
            indexElement.Footer = Utilities.ExtractFooter(element.Element("footer") ?? new XElement("footer"), parent);

            // A child starts from a new Characteristics constructed from its parent's, and then
            // its own attributes are applied to it.
            Characteristics characteristics = parent != null ? new Characteristics(parent.Characteristics) : new Characteristics();
            Utilities.ExtractCharacteristics(element, ref characteristics);
            indexElement.Characteristics = characteristics;

            // Added before the children are walked, so ids are registered parent first; a
            // duplicate id anywhere in the index makes Add throw.
            nodes.Add(indexElement.Id, indexElement);

            if (indexElement is Page page)
            {
                // Source, previous and next are kept as raw text or null; nothing here checks them
                // against the index.
                page.Source = element.Attribute("source") != null ? element.Attribute("source").Value : null;
                page.Previous = element.Attribute("previous") != null ? element.Attribute("previous").Value : null;
                page.Next = element.Attribute("next") != null ? element.Attribute("next").Value : null;
                // Missing keywords give an empty string, not null, unlike the three fields above.
                page.Keywords = element.Attribute("keywords") != null ? element.Attribute("keywords").Value : string.Empty;
                page.Details = element.Elements("detail").Select(Utilities.ExtractDetail).ToList();
                pages.Add(page);
            }
            else
            {
                Node node = (Node)indexElement;
                string style = element.Attribute("style") != null ? element.Attribute("style").Value : string.Empty;
                // Matching is exact: list and grid map to their styles, and anything else or no
                // attribute gives Empty; for example, style "List" gives Empty.
                node.NodeStyle = style == "list" ? Node.Style.List : (style == "grid" ? Node.Style.Grid : Node.Style.Empty);
                node.Children = new List<IndexElement>();
                // Only node and page children are walked, so header, footer and detail elements
                // are skipped; passing node as parent makes each child inherit from it.
                foreach (XElement child in element.Elements().Where(el => el.Name == "node" || el.Name == "page"))
                {
                    node.Children.Add(ExtractIndexElement(child, node));
                }
            }

            return indexElement;
        }

        public List<Page> GetIndexAsList()
        {
            // The live list is returned, so a caller that changes it changes what later callers
            // see.
            return pages;
        }

        /// <summary>
        /// Null for any id that is not a node or page of the index.
        /// </summary>
        public IndexElement GetNode(string id)
        {
            IndexElement indexElement;
            // Null is checked first because TryGetValue throws on a null key.
            if (id != null && nodes.TryGetValue(id, out indexElement))
                return indexElement;
            return null;
        }

        public void GetMenus()
        {
            menus = new Dictionary<string, Menu>();
            // A menus element must exist in main; without it, Element returns null and this line
            // throws.
            foreach (XElement element in main.Element("menus").Elements("menu"))
            {
                Menu menu = new Menu();
                menu.Id = element.Attribute("id").Value;
                menu.Items = new List<MenuItem>();
                foreach (XElement item in element.Elements("item"))
                {
                    MenuItem menuItem = new MenuItem();
                    // The string casts give null for a missing attribute, so these fields are
                    // optional; action alone is read with .Value and is required.
                    menuItem.Label = (string)item.Attribute("label");
                    menuItem.Icon = (string)item.Attribute("icon");
                    // The action text is the name of an Actions member; unknown text throws.
                    menuItem.Action = (Actions)Enum.Parse(typeof(Actions), item.Attribute("action").Value);
                    menuItem.Page = (string)item.Attribute("page");
                    menuItem.Subject = (string)item.Attribute("subject");
                    menuItem.Body = (string)item.Attribute("body");
                    menu.Items.Add(menuItem);
                }
                // A second menu with the same id makes Add throw.
                menus.Add(menu.Id, menu);
            }
        }

        public Menu GetMenu(string id)
        {
            // Unlike GetNode, an unknown or null id throws instead of returning null.
            return menus[id];
        }

        public List<Frame> GetSplash()
        {
            var frames = new List<Frame>();
            XElement splash = main.Element("splash");
            // A document without splash gives an empty list, not null.
            if (splash == null)
                return frames;

            foreach (XElement element in splash.Elements("frame"))
            {
                var frame = new Frame();
                frame.Src = (string)element.Attribute("src");
                // A missing display-time gives 0; text that is not an integer throws.
                frame.DisplayTime = element.Attribute("display-time") != null ? (int)element.Attribute("display-time") : 0;
                frames.Add(frame);
            }
            return frames;
        }

        public Dictionary<string, Entity> GetScripts()
        {
            return GetEntities("scripts", "script", Entity.Type.Script);
        }

        public Dictionary<string, Entity> GetStyles()
        {
            return GetEntities("styles", "style", Entity.Type.Style);
        }

        public Dictionary<string, Entity> GetImages()
        {
            return GetEntities("images", "image", Entity.Type.Image);
        }

        public Dictionary<string, Entity> GetContentPages()
        {
            return GetEntities("content-pages", "content-page", Entity.Type.Page);
        }

        /// <summary>
        /// Reads each child of the group the way the platform repository reads icons.
        /// </summary>
        private Dictionary<string, Entity> GetEntities(string group, string name, Entity.Type type)
        {
            var entities = new Dictionary<string, Entity>();
            XElement groupElement = main.Element(group);
            if (groupElement == null)
                return entities;

            foreach (XElement element in groupElement.Elements(name))
            {
                var entity = new Entity(type);

                entity.Id = element.Attribute("id").Value;
                entity.Path = element.Attribute("path") != null ? element.Attribute("path").Value : string.Empty;
                entity.Name = element.Attribute("name") != null ? element.Attribute("name").Value : string.Empty;
                // src must be an absolute URI, or the Uri constructor throws.
                entity.Source = element.Attribute("src") != null ? new Uri(element.Attribute("src").Value) : null;
                // An entity is cached unless its cached attribute says false.
                entity.Cached = element.Attribute("cached") != null ? (bool)element.Attribute("cached") : true;

                // Duplicate ids within a group make Add throw.
                entities.Add(entity.Id, entity);
            }
            return entities;
        }

        private XElement GetEntityElement(string group, string name, string id)
        {
            XElement groupElement = main.Element(group);
            if (groupElement == null)
                return null;
            // The string cast makes an element without an id compare as null, so it never matches
            // a non-null id; the first match wins.
            return groupElement.Elements(name).FirstOrDefault(el => (string)el.Attribute("id") == id);
        }

        public string GetScript(string id)
        {
            XElement element = GetEntityElement("scripts", "script", id);
            // Value is all text content of the element, with any child markup dropped.
            return element != null ? element.Value : null;
        }

        public string GetStyle(string id)
        {
            XElement element = GetEntityElement("styles", "style", id);
            return element != null ? element.Value : null;
        }

        public string GetContentPage(string id)
        {
            XElement element = GetEntityElement("content-pages", "content-page", id);
            return element != null ? element.Value : null;
        }

        /// <summary>
        /// The element text is base64 image data; null for an unknown id.
        /// </summary>
        public byte[] GetImage(string id)
        {
            XElement element = GetEntityElement("images", "image", id);
            // Text that is not valid base64 makes FromBase64String throw.
            return element != null ? Convert.FromBase64String(element.Value) : null;
        }

        /// <summary>
        /// The lock object for Repository.
        /// </summary>
        private static object syncRoot = new Object();
    }
}
