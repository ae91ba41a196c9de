using System;
using System.IO;
using System.Linq;
using Xunit;

namespace AndroidClient.Tests
{
    /// <summary>
    /// Jobs 1 to 11 on the device stand-in with the shipped documents, driven by the commands a user
    /// types; each test has its own data folder.
    /// </summary>
    public class ScreenTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own DeviceRun and data
        /// folder, and Dispose ends it.
        /// </summary>
        private readonly DeviceRun device = new DeviceRun();

        public void Dispose()
        {
            device.Dispose();
        }

        private static string Asset(string name)
        {
            return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", name));
        }

        [Fact]
        public void FirstStartShowsTheRootListAndWritesTheDocumentsFilesIntoStorage()
        {
            // An empty command list gives only the start screen.
            string screen = device.Run("");

            Assert.StartsWith("=== Index: Springfield ===", screen);
            Assert.Contains("analytics: Index.OnStart {Page=index,", screen);
            Assert.Contains("<h1>Parks</h1>", File.ReadAllText(Path.Combine(device.AppStorage, "pages", "parks.html")));
            Assert.Contains("DOMContentLoaded", File.ReadAllText(Path.Combine(device.AppStorage, "scripts", "site.js")));
            Assert.Contains("font-family", File.ReadAllText(Path.Combine(device.AppStorage, "styles", "site.css")));
            foreach (string image in new[] { "images/logo.png", "images/wallpaper.png", "icons/search.png" })
                Assert.True(File.Exists(Path.Combine(device.AppStorage, image)), image);
            // A page served from its remote source is not written.
            Assert.Equal(6, Directory.GetFiles(Path.Combine(device.AppStorage, "pages")).Length);

            // A root with no style opens as a list.
            string assets = device.Assets("Content.xml", "label=\"Springfield\" style=\"list\"", "label=\"Springfield\"");
            Assert.StartsWith("=== Index: Springfield ===", device.Run("", assets));
        }

        [Fact]
        public void ANarrowerScreenScalesImagesByTheDeviceScaleFactor()
        {
            // At half the default 1080x1920 screen, row 1's image is 64x64, half the 128x128 it
            // has at full width.
            string screen = device.Run("", null, "--width", "540", "--height", "960");

            Assert.Contains("row 1: Image: image 64x64 | Label: Explore", screen);
        }

        [Fact]
        public void WithAnalyticsOffNothingIsSent()
        {
            string assets = device.Assets("PlatformSpecificInfo.xml", "<analytics enable=\"true\"", "<analytics enable=\"false\"");

            string output = device.Run("tap 2", assets);

            Assert.Contains("=== Content: Parks ===", output);
            Assert.DoesNotContain("analytics:", output);
        }

        [Fact]
        public void ListScreenShowsHeaderRowsDetailsAndLinesByThePagesDetails()
        {
            string screen = device.Run("");

            // The bar colours stay on the title line and the background is the line after it, so
            // the order Render writes them in is pinned.
            Assert.StartsWith("=== Index: Springfield === nav bar #FF3366CC, title #FFFFFFFF\n  background #FFF4F1E8\n", screen);
            Assert.Contains("TextField: Welcome to Springfield", screen);
            Assert.Contains("WallpaperImageView: image 108x192", screen);
            Assert.Contains("row 1: Image: image 128x128 | Label: Explore\n", screen);
            Assert.Contains("row 2: Image: image 96x96 | Label: Parks\n", screen);
            Assert.Contains("row 3: Image: image 96x96 | Label: Public Library | LeftDetailLabel: Events | LeftDetailValue: 4 | TopLine: Story time at 10 | BottomLine: Author talk at 18\n", screen);
            Assert.Contains("row 4: Image: image 96x96 | Label: Farmers Market | LeftDetailLabel: Offers | LeftDetailValue: 5 | RightDetailLabel: Events | RightDetailValue: 2 | TopLine: Apples at half price | BottomLine: Cooking demo at noon\n", screen);
            Assert.Contains("menu: Search | About | Share via email | Share via SMS | Settings | Bookmark", screen);
        }

        [Fact]
        public void WithAdsOffTheFooterShowsAndACollapsedHeaderIsGone()
        {
            string assets = device.Assets("PlatformSpecificInfo.xml", "<ads enable=\"true\"", "<ads enable=\"false\"");

            string output = device.Run("tap 1", assets);

            // Each command is echoed as "> command", so the text before the first echo is the
            // start screen.
            string root = output.Substring(0, output.IndexOf("> tap 1"));
            Assert.Contains("TextField: Updated daily", root);
            Assert.DoesNotContain("ad banner", output);
            string explore = DeviceRun.LastScreen(output);
            Assert.Contains("=== Index: Explore ===", explore);
            Assert.DoesNotContain("Welcome to Springfield", explore);
            Assert.Contains("TextField: Updated daily", explore);
        }

        [Fact]
        public void GridScreenShowsACellPerChildAndOpensByTheChildsStyle()
        {
            string assets = device.Assets("Content.xml", "label=\"Springfield\" style=\"list\"", "label=\"Springfield\" style=\"grid\"");

            // screens[i] is what the i-th command left. Here the order is 1 screen (root grid), 2
            // Explore, 3 Dining, 4 Explore, 5 root grid again, 6 Parks.
            string output = device.Run("screen;tap 1;tap 1;back;back;tap 2", assets);

            string[] screens = output.Split("\n> ");
            Assert.Contains("=== IndexGrid: Springfield ===", screens[1]);
            Assert.Contains("GridView: column width 260", screens[1]);
            Assert.Contains("cell 2: ListItemImageView: image 192x192 | ListItemTextView: Parks", screens[1]);
            Assert.Contains("=== IndexGrid: Explore ===", screens[2]);
            Assert.Contains("=== Index: Dining ===", screens[3]);
            // The grid that comes back shows its header and ad banner once.
            Assert.Single(screens[5].Split('\n'), l => l.Contains("HeaderAndFooterTextView: Welcome to Springfield"));
            Assert.Single(screens[5].Split('\n'), l => l.Contains("ad banner"));
            Assert.Contains("=== Content: Parks ===", screens[6]);
        }

        [Fact]
        public void ListOpensANodeAsAListAndAPageAsContent()
        {
            // Each tap 1 goes one level deeper: Springfield, Explore, Dining, then the page Corner
            // Cafe.
            string output = device.Run("tap 1;tap 1;tap 1");

            string[] screens = output.Split("\n> ");
            Assert.Contains("=== Index: Explore ===", screens[1]);
            Assert.Contains("row 1: Image: image 128x128 | Label: Dining", screens[1]);
            Assert.Contains("=== Index: Dining ===", screens[2]);
            Assert.Contains("TextField: Places to eat", screens[2]);
            Assert.Contains("menu: Search | Today's special", screens[2]);
            Assert.Contains("=== Content: Corner Cafe ===", screens[3]);

            // An entry whose id has neither prefix opens nothing, in a list or in search results.
            string assets = device.Assets("Content.xml", "\"pageMuseum\"", "\"museum\"");
            // tap 2 is the entry whose id lost its prefix. Tapping it leaves Explore showing, and
            // tapping the search result leaves the results showing.
            output = device.Run("tap 1;tap 2;search museum;tap 1", assets);
            screens = output.Split("\n> ");
            Assert.Contains("=== Index: Explore ===", screens[2]);
            Assert.StartsWith("=== SearchIndex: Search Results ===", DeviceRun.LastScreen(output));
        }

        [Fact]
        public void ContentLoadsThePagesFileFromStorageOrItsRemoteSource()
        {
            // tap 2 opens Parks from storage; back, tap 1 and tap 2 then open the entry that is
            // served from its remote source.
            string output = device.Run("tap 2;back;tap 1;tap 2");

            string parks = output.Split("\n> ")[1];
            Assert.Contains("=== Content: Parks ===", parks);
            string url = parks.Split('\n').Single(l => l.Contains("webview: loads ")).Split("loads ")[1];
            // The paths are compared as Uris, so separators and file URL escaping do not matter.
            Assert.Equal(new Uri(Path.Combine(device.AppStorage, "pages", "parks.html")), new Uri(url));
            Assert.Contains("analytics: Content.OnStart {Page=pageParks,", parks);
            Assert.Contains("<p>Twelve parks with picnic areas and trails.</p>", File.ReadAllText(new Uri(url).LocalPath));
            Assert.Contains("webview: loads https://museum.example/visit", DeviceRun.LastScreen(output));
        }

        [Fact]
        public void BackShowsTheScreensOwnRowsMenuAndPageAgain()
        {
            // The screens used below are 4, the root after two backs, 5, the email share, and 10,
            // Parks after returning from a search result. The last screen is Parks again after
            // About's page is closed.
            string output = device.Run("tap 1;tap 1;back;back;menu Share via email;tap 2;search books;tap 1;back;back;menu About;back");

            string[] screens = output.Split("\n> ");
            Assert.Contains("=== Index: Springfield ===", screens[4]);
            Assert.Contains("row 4: Image: image 96x96 | Label: Farmers Market", screens[4]);
            // No row of the deeper screen may show on the root after coming back.
            Assert.DoesNotContain("Dining", screens[4]);
            Assert.Contains("another app: action=android.intent.action.SEND type=message/rfc822 data= extras: android.intent.extra.SUBJECT=Springfield guide", screens[5]);
            Assert.Contains("=== Content: Parks ===", screens[10]);
            // Content that comes back shows its header and ad banner once.
            Assert.Single(DeviceRun.LastScreen(output).Split('\n'), l => l.Contains("textView: Welcome to Springfield"));
            Assert.Single(DeviceRun.LastScreen(output).Split('\n'), l => l.Contains("ad banner"));
        }

        [Fact]
        public void SearchListsMatchingPagesInAnyCaseOrTheEmptyTextAndOpensAResult()
        {
            // After the three final backs the stack is back at the results of "search park", which
            // is screens[14].
            string output = device.Run("search GREEN;back;search nothing like this;back;menu Search;search Library;tap 1;search park;tap 1;search books;tap 1;back;back;back");

            string[] screens = output.Split("\n> ");
            Assert.Contains("=== SearchIndex: Search Results ===", screens[1]);
            Assert.Contains("row 1: ListItemTextView: Parks", screens[1]);
            Assert.DoesNotContain("row 2", screens[1]);
            Assert.Contains("empty: No pages match your search", screens[3]);
            Assert.Contains("toast: Search Menu item works!", screens[5]);
            Assert.Contains("row 1: ListItemTextView: Public Library", screens[6]);
            Assert.Contains("=== Content: Public Library ===", screens[7]);
            // Results that come back list their own query's pages, not a later search's.
            Assert.Contains("row 1: ListItemTextView: Parks", screens[14]);
            Assert.DoesNotContain("Public Library", screens[14]);
        }

        [Fact]
        public void MenuItemsOpenTheirPageShareThroughAnotherAppAndShowToasts()
        {
            // Every menu command is given on the root, one screen per command, so screens[1] to
            // screens[5] follow the command order.
            string output = device.Run("menu Share via email;menu Share via SMS;menu Settings;menu Bookmark;menu About");

            string[] screens = output.Split("\n> ");
            Assert.Contains("another app: action=android.intent.action.SEND type=message/rfc822 data= extras: android.intent.extra.SUBJECT=Springfield guide, android.intent.extra.TEXT=See what is on in Springfield", screens[1]);
            Assert.Contains("another app: action=android.intent.action.SENDTO type= data=sms: extras: sms_body=See what is on in Springfield", screens[2]);
            Assert.Contains("toast: Settings Menu item works!", screens[3]);
            Assert.Contains("toast: Menu item works!", screens[4]);
            Assert.Contains("=== Content: Parks ===", screens[5]);
        }

        [Fact]
        public void AdBannerTakesItsSlotAndItsFailedLoadGoesToAnalytics()
        {
            string screen = device.Run("");

            // The failed banner takes the footer's slot, so the footer text is absent.
            Assert.Contains("ad banner ca-app-pub-0000000000000000/0000000000 (SMART_BANNER): failed to load, code 2", screen);
            Assert.DoesNotContain("Updated daily", screen);
            Assert.Contains("analytics: AdMob AdFailed {Code=2, Message=", screen);
        }

        [Fact]
        public void SecondStartOnTheSameDataKeepsTheSettingsAndTheAndroidId()
        {
            device.Run("");
            // Both files are read after the first start, so the comparisons below show the second
            // start kept them unchanged.
            string preferences = File.ReadAllText(Path.Combine(device.Data, "shared_prefs", "AndroidClientPrefs.xml"));
            string androidId = File.ReadAllText(Path.Combine(device.Data, "android_id"));

            string screen = device.Run("");

            Assert.StartsWith("=== Index: Springfield ===", screen);
            Assert.Contains("<string name=\"app_initialized\">bool:True</string>", preferences);
            Assert.Equal(preferences, File.ReadAllText(Path.Combine(device.Data, "shared_prefs", "AndroidClientPrefs.xml")));
            Assert.Equal(androidId, File.ReadAllText(Path.Combine(device.Data, "android_id")));
        }
    }
}
