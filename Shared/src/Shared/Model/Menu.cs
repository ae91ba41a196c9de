/*
 * A Menu is an Id plus an ordered list of MenuItem entries, each carrying a label, icon, Actions
 * value and page, subject and body strings.
 */
using System.Collections.Generic;

namespace Shared.Model
{
    public class Menu
    {
        #region Properties
        public string Id { get; set; }
        public List<MenuItem> Items { get; set; }
        #endregion
    }

    public class MenuItem
    {
        #region Properties
        public string Label { get; set; }
        public string Icon { get; set; }
        public Actions Action { get; set; }
        public string Page { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        #endregion
    }
}
