// The device stand-in's screen and keys: starts the app on the Android stand-in, runs each typed
// command as the user's touch would, and prints what the screen then shows, as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Microsoft.AppCenter;

namespace Device
{
    public sealed class Phone
    {
        private readonly Android.Host.Device device;
        private readonly Dictionary<int, string> idNames;
        private int toastsSeen, otherAppsSeen, sentSeen, crashesSeen;

        public Phone(Assembly app, string dataFolder, int width = 1080, int height = 1920, string assetsFolder = null)
        {
            device = new Android.Host.Device(app, dataFolder, width, height, assetsFolder);
            Type ids = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Id") != null).GetNestedType("Id");
            idNames = ids.GetFields().Where(f => f.IsLiteral).ToDictionary(f => (int)f.GetRawConstantValue(), f => f.Name);
            idNames[Android.Resource.Id.List] = "list";
            idNames[Android.Resource.Id.Empty] = "empty";
        }

        public Android.Host.Device Device
        {
            get { return device; }
        }

        /// <summary>
        /// Taps the app's icon and returns the first screen.
        /// </summary>
        public string Start()
        {
            device.Launch();
            return Settle();
        }

        /// <summary>
        /// Runs one command and returns the screen that follows it.
        /// </summary>
        public string Execute(string command)
        {
            string verb = command.Split(' ')[0];
            string argument = command.Substring(verb.Length).Trim();
            string answer = null;
            switch (verb)
            {
                case "tap":
                    device.Run(() => answer = Tap(argument));
                    break;
                case "menu":
                    device.Run(() => answer = ClickMenu(argument));
                    break;
                case "search":
                    device.Run(() => answer = Search(argument));
                    break;
                case "back":
                    device.Back();
                    break;
                case "screen":
                    break;
                default:
                    answer = "unknown command: " + verb + " (tap N, menu LABEL, search TEXT, back, screen, quit)";
                    break;
            }
            return (answer == null ? "" : answer + "\n") + Settle();
        }

        private string Settle()
        {
            if (!device.WaitIdle())
                return "(the app is still busy)\n";
            string screen = null;
            device.Run(() => screen = Render());
            return screen;
        }

        #region Commands
        private string Tap(string argument)
        {
            int row;
            AdapterView list = device.Top == null ? null : Find<AdapterView>(device.Top.ContentView);
            if (list == null || list.Adapter == null)
                return "nothing to tap here";
            if (!int.TryParse(argument, out row) || row < 1 || row > list.Adapter.Count)
                return "no row " + argument;
            // On a real list a touch clicks the row view already on screen. Here a new row view is
            // built from the adapter with no view to reuse, and PerformItemClick is called on it
            // directly, with no touch or press state.
            View view = list.Adapter.GetView(row - 1, null, list);
            list.PerformItemClick(view, row - 1, list.Adapter.GetItemId(row - 1));
            return null;
        }

        private string ClickMenu(string label)
        {
            OptionsMenuItem item = MenuItems().FirstOrDefault(i => string.Equals(i.TitleFormatted.ToString(), label, StringComparison.OrdinalIgnoreCase));
            if (item == null)
                return "no menu item " + label;
            item.PerformClick();
            return null;
        }

        private string Search(string text)
        {
            SearchView searchView = MenuItems().Select(i => i.ActionView).OfType<SearchView>().FirstOrDefault();
            if (searchView != null)
            {
                searchView.SubmitQuery(text);
                return null;
            }
            // With no search view in the menu, the search goes straight to the searchable
            // activity. A real device first opens a search box and starts the search only when the
            // user submits it.
            Type searchable = device.Top == null ? null : new SearchManager().GetSearchableInfo(device.Top.ComponentName)?.SearchActivity;
            if (searchable == null)
                return "no search here";
            device.StartSearch(searchable, text);
            return null;
        }

        private IEnumerable<OptionsMenuItem> MenuItems()
        {
            OptionsMenu menu;
            if (device.Top == null || !device.Menus.TryGetValue(device.Top, out menu))
                return Enumerable.Empty<OptionsMenuItem>();
            return Enumerable.Range(0, menu.Size()).Select(i => (OptionsMenuItem)menu.GetItem(i));
        }

        private static T Find<T>(View view) where T : View
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return null;
            if (view is T found)
                return found;
            if (view is ViewGroup group)
                return group.Children.Select(Find<T>).FirstOrDefault(v => v != null);
            return null;
        }
        #endregion

        #region Screen
        private string Render()
        {
            var screen = new StringBuilder();
            Activity top = device.Top;
            if (top == null)
            {
                screen.AppendLine("(home screen: the app is not running)");
            }
            else
            {
                screen.AppendLine("=== " + top.GetType().Name + ": " + top.ActionBar.Title + " ===" + BarColours(top.ActionBar));
                if (top.ContentView is ViewGroup root && root.Background is ColorDrawable background)
                    screen.AppendLine("  background " + background.Color);
                foreach (string line in Lines(top.ContentView))
                    screen.AppendLine("  " + line);
                var menu = MenuItems().Select(i => i.TitleFormatted.ToString()).ToList();
                if (menu.Count > 0)
                    screen.AppendLine("  menu: " + string.Join(" | ", menu));
                if (device.SearchBoxOpenedBy != null)
                    screen.AppendLine("  search box open: type search TEXT");
            }

            foreach (string toast in device.Toasts.Skip(toastsSeen))
                screen.AppendLine("toast: " + toast);
            toastsSeen = device.Toasts.Count;

            foreach (Intent intent in device.OtherApps.Skip(otherAppsSeen))
                screen.AppendLine("another app: action=" + intent.Action + " type=" + intent.Type + " data=" + intent.Data + " extras: " + string.Join(", ", intent.Extras.Select(e => e.Key + "=" + e.Value)));
            otherAppsSeen = device.OtherApps.Count;

            var sent = AppCenter.SentSince(sentSeen);
            foreach (AppCenter.Record record in sent)
                screen.AppendLine((record.Kind == "event" ? "analytics: " : "crash report: ") + record.Name + " {" + string.Join(", ", record.Properties.Where(p => !char.IsDigit(p.Key[0])).Select(p => p.Key + "=" + p.Value.Replace("\n", " "))) + "}");
            sentSeen += sent.Count;

            foreach (Exception crash in device.Crashes.Skip(crashesSeen))
                screen.AppendLine("FATAL EXCEPTION: " + crash);
            crashesSeen = device.Crashes.Count;

            return screen.ToString();
        }

        private static string BarColours(ActionBar bar)
        {
            string colours = bar.Background is ColorDrawable background ? " nav bar " + background.Color : "";
            var span = (bar.TitleFormatted as Android.Text.SpannableString)?.Spans.Select(s => s.What).OfType<Android.Text.Style.ForegroundColorSpan>().LastOrDefault();
            return colours + (span != null ? ", title " + span.ForegroundColor : "");
        }

        /// <summary>
        /// What the shown views display, in layout order: texts, image sizes, the web view's URL,
        /// ad banners, and the rows of a list or grid as its adapter makes them.
        /// </summary>
        private IEnumerable<string> Lines(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                yield break;
            string name = idNames.TryGetValue(view.Id, out string id) ? id + ": " : "";
            switch (view)
            {
                case AdView ad:
                    yield return "ad banner " + ad.AdUnitId + " (" + ad.AdSize?.Name + ")" + (ad.LoadError != null ? ": failed to load, code " + ad.LoadError.Code : "");
                    yield break;
                case WebView web:
                    yield return name + "loads " + web.Url;
                    yield break;
                case AdapterView list:
                    string kind = list is GridView ? "cell" : "row";
                    if (list is GridView grid)
                        yield return name + "column width " + grid.ColumnWidth;
                    for (int i = 0; list.Adapter != null && i < list.Adapter.Count; i++)
                        yield return kind + " " + (i + 1) + ": " + string.Join(" | ", Lines(list.Adapter.GetView(i, null, list)));
                    yield break;
                case TextView text:
                    if (text.Text != "")
                        yield return name + text.Text;
                    yield break;
                case ImageView image:
                    if (image.Drawable is BitmapDrawable bitmap && bitmap.Bitmap != null)
                        yield return name + "image " + bitmap.Bitmap.Width + "x" + bitmap.Bitmap.Height;
                    yield break;
                case ViewGroup group:
                    foreach (View child in group.Children)
                        foreach (string line in Lines(child))
                            yield return line;
                    yield break;
            }
        }
        #endregion
    }
}
