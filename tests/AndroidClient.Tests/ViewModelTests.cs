/*
 * Reads the shipped documents through the app's repositories and through its view-model
 * singletons, such as Index.Idx, Menu.Mnu, Locality.Localty and CoachMarks.CoachMrks, and compares
 * each result with what the documents hold. Calls that change what a screen shows, NavigatedTo and
 * UpdateSearch, run inside Device.Run; plain reads run on the test thread. View-model state is
 * static and shared across the collection, so Index and Menu stay wherever the last test to
 * navigate left them. File results are checked as URIs under the fixture's app storage folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Shared.DataAccessLayer;
using Shared.ViewModel;
using Silverlight;
using Xunit;
using Index = Shared.ViewModel.Index;
using Model = Shared.Model;

namespace AndroidClient.Tests
{
    /// <summary>
    /// Job 15 and the rules the screens rest on, read through the app's own repositories and view
    /// models while it runs on the device with the shipped documents.
    /// </summary>
    [Collection("app on device")]
    public class ViewModelTests
    {
        /// <summary>
        /// Shared fixture, used for the app storage and device folders and for running code on the
        /// device.
        /// </summary>
        private readonly AppOnDevice app;

        public ViewModelTests(AppOnDevice app)
        {
            this.app = app;
        }

        [Fact]
        public void ViewModelsGiveWhatTheDocumentsAndSettingsHold()
        {
            UserProfile.Profile.Email = "someone@example.org";
            UserProfile.Profile.Gender = "Male";
            UserProfile.Profile.AgeRange = "65+";
            // Each profile field is read back exactly as it was set.
            Assert.Equal(new object[] { "someone@example.org", "Male", "65+" }, new object[] { UserProfile.Profile.Email, UserProfile.Profile.Gender, UserProfile.Profile.AgeRange });

            // The platform document's locality wins over a stored one.
            Locality.Localty.Name = "Stored";
            Assert.Equal("Springfield", Locality.Localty.Name);
            // The id is held as a string; it is parsed wherever a Guid is needed.
            Assert.Equal("5f0c8c5e-7a4e-4c43-9d1c-2b6d3f1a9e01", Locality.Localty.Id);

            // Single fails unless the splash holds exactly one frame.
            Model.Frame frame = new Splash().Frames.Single();
            Assert.Equal(("imgSplash", 3), (frame.Src, frame.DisplayTime));

            // The overlay is black at alpha 0x80, and its opacity of 0.75 is kept apart from the
            // colour's alpha.
            Assert.Equal(Color.FromArgb(0x80, 0, 0, 0), CoachMarks.CoachMrks.Color);
            Assert.Equal(0.75, CoachMarks.CoachMrks.Opacity);
            // Compared with the repository's own lookup of the id, so the test holds no path of
            // its own.
            Assert.Equal(PlatformSpecificInfoRepository.Repository.GetCoachMarksImage("cmMain"), CoachMarks.CoachMrks.Image);
            Assert.Equal(Color.FromArgb(0xFF, 0xF4, 0xF1, 0xE8), Wallpaper.Wallpapr.Color);
            Assert.Equal(PlatformSpecificInfoRepository.Repository.GetWallpaperImage("wpMain"), Wallpaper.Wallpapr.Image);

            // Navigating to the root fills the index; GetIndexOf then gives pageMarket's position,
            // 3, and -1 for an id not listed under this node.
            app.Phone.Device.Run(() => Index.Idx.NavigatedTo("index"));
            Assert.Equal(3, Index.Idx.GetIndexOf("pageMarket"));
            Assert.Equal(-1, Index.Idx.GetIndexOf("pageCafe"));

            app.Phone.Device.Run(() => Menu.Mnu.NavigatedTo("index"));
            // Position 2 is the third menu item; its icon resolves to a file URI under the app
            // storage icons folder.
            Assert.Equal(new Uri(Path.Combine(app.AppStorage, "icons", "email.png")), Menu.CurrentMenu[2].IconURI);
        }

        [Fact]
        public void SearchMatchesLabelOrKeywordsInAnyCaseWithTheFilterTrimmed()
        {
            app.Phone.Device.Run(() =>
            {
                // The filter is trimmed and compared without case, and only pageParks matches
                // "picnic".
                Index.Idx.UpdateSearch("  PICNIC ");
                Assert.Equal(new[] { "pageParks" }, Index.FilteredNodes.Select(n => n.Id));
                Index.Idx.UpdateSearch("bistro");
                Assert.Equal(new[] { "pageBistro" }, Index.FilteredNodes.Select(n => n.Id));
                // An empty filter keeps all six pages, in the order shown.
                Index.Idx.UpdateSearch("");
                Assert.Equal(new[] { "pageCafe", "pageBistro", "pageMuseum", "pageParks", "pageLibrary", "pageMarket" }, Index.FilteredNodes.Select(n => n.Id));
                // A null filter differs from an empty one: it yields no nodes.
                Index.Idx.UpdateSearch(null);
                Assert.Empty(Index.FilteredNodes);
            });
        }

        [Fact]
        public void AListRowThatComesBackForAPageShowsThePagesDetailsAgain()
        {
            app.Phone.Device.Run(() =>
            {
                // Top is the screen currently shown on the device, here the Index view.
                var screen = (AndroidClient.View.Index)app.Phone.Device.Top;
                Index.Idx.NavigatedTo("index");
                Android.Views.View row = screen.ListAdapter.GetView(0, null, screen.ListView);
                // The row built for position 0 is passed back as the view to reuse for position 3,
                // so anything hidden for the first page must be shown again for this one.
                row = screen.ListAdapter.GetView(3, row, screen.ListView);
                foreach (int id in new[] { Resource.Id.LeftDetailLabel, Resource.Id.RightDetailValue, Resource.Id.TopLine, Resource.Id.BottomLine })
                    Assert.Equal(Android.Views.ViewStates.Visible, row.FindViewById<Android.Views.View>(id).Visibility);
            });
        }

        [Fact]
        public void DetailsAndLinesAreChosenByTheNumberAndTypeOfThePagesDetails()
        {
            // A page with no details collapses both parts, and its lines hold empty strings rather
            // than null.
            var none = new IndexElement("pageParks");
            Assert.Equal(Visibility.Collapsed, none.LeftDetail.Visibility);
            Assert.Equal(Visibility.Collapsed, none.TopLine.Visibility);
            Assert.Equal("", none.TopLine.Content);

            // With offers only, the left detail carries "Offers" and "2", the right one collapses,
            // and the two offers fill the top and bottom lines.
            var offers = new IndexElement("pageCafe");
            Assert.Equal(("Offers", "2", Visibility.Visible, Visibility.Collapsed), (offers.LeftDetail.Label, offers.LeftDetail.Value, offers.LeftDetail.Visibility, offers.RightDetail.Visibility));
            Assert.Equal(("Two for one espresso", "Free pastry before 9"), (offers.TopLine.Content, offers.BottomLine.Content));

            var events = new IndexElement("pageMuseum");
            Assert.Equal("Events", events.LeftDetail.Label);
            // A single event fills only the top line, leaving the bottom one empty.
            Assert.Equal("", events.BottomLine.Content);

            // With both kinds present, offers go left and events right, and the right detail shows
            // 3.
            var both = new IndexElement("pageBistro");
            Assert.Equal(("Offers", "Events", "3"), (both.LeftDetail.Label, both.RightDetail.Label, both.RightDetail.Value));
            Assert.Equal(("Set menu at 25", "Jazz on Friday"), (both.TopLine.Content, both.BottomLine.Content));

            // A detail's own attributes layer over the document's detail format.
            var library = new IndexElement("pageLibrary");
            Assert.Equal(Color.FromArgb(0xFF, 0x33, 0x66, 0x33), library.LeftDetail.LabelCharacteristics.Text.Color);
            Assert.Equal(Color.FromArgb(0xFF, 0x99, 0x33, 0x33), library.BottomLine.Characteristics.Text.Color);
            // The bottom line takes its own colour, 0x993333, while the top line keeps the
            // document format's 0x404040.
            Assert.Equal(Color.FromArgb(0xFF, 0x40, 0x40, 0x40), library.TopLine.Characteristics.Text.Color);
            Assert.Equal(FontWeightType.Bold, library.LeftDetail.ValueCharacteristics.Font.Weight.Weight);
        }

        [Fact]
        public void ChildrenInheritHeaderFooterCharacteristicsAndMenuFromTheirParent()
        {
            // The singleton repository over the shipped document.
            DocumentRepository document = DocumentRepository.Repository;
            Model.IndexElement root = document.GetNode("index");
            Model.IndexElement explore = document.GetNode("nodeExplore");
            Model.IndexElement cafe = document.GetNode("pageCafe");

            // nodeExplore reports the welcome text with Collapsed visibility, while pageCafe shows
            // its own header.
            Assert.Equal(("Welcome to Springfield", Visibility.Collapsed), (explore.Header.Content, explore.Header.Visibility));
            Assert.Equal(("Places to eat", Visibility.Visible), (cafe.Header.Content, cafe.Header.Visibility));
            Assert.Equal(Color.FromArgb(0xFF, 0x33, 0x66, 0xCC), cafe.Header.Characteristics.Background.Color);
            Assert.Equal(("Updated daily", FontStyleType.Italic), (cafe.Footer.Content, cafe.Footer.Characteristics.Font.Style.Style));

            // Background images differ by branch: imgDining on pageCafe, imgDefault at the root.
            Assert.Equal("imgDining", cafe.Characteristics.Background.Image);
            Assert.Equal("imgDefault", root.Characteristics.Background.Image);
            Assert.Equal((2.0, 8.0, 20.0), (cafe.Characteristics.Border.Thickness.Left, cafe.Characteristics.Border.Radius.TopLeft, cafe.Characteristics.Font.Size));
            // nodeDining's menu carries down to pageCafe, while nodeExplore has menuMain.
            Assert.Equal(("menuMain", "menuDining", "menuDining"), (explore.Menu, document.GetNode("nodeDining").Menu, cafe.Menu));

            // The cast to Model.Node exposes NodeStyle and Children; the children come in document
            // order.
            Assert.Equal(Model.Node.Style.Grid, ((Model.Node)explore).NodeStyle);
            Assert.Equal(new[] { "nodeDining", "pageMuseum" }, ((Model.Node)explore).Children.Select(c => c.Id));
        }

        [Fact]
        public void MenusKeepTheirItemsInOrderWithTheirActions()
        {
            Model.Menu menu = DocumentRepository.Repository.GetMenu("menuMain");

            // The model menu holds Model.Actions values in document order, while the view model
            // below exposes its own Actions type.
            Assert.Equal(new[] { Model.Actions.search, Model.Actions.page, Model.Actions.shareviaemail, Model.Actions.shareviasms, Model.Actions.settings, Model.Actions.bookmark }, menu.Items.Select(i => i.Action));
            Assert.Equal("pageParks", menu.Items[1].Page);

            // Navigating to pageCafe shows its two-item menu, whose second entry opens pageBistro.
            app.Phone.Device.Run(() => Menu.Mnu.NavigatedTo("pageCafe"));
            Assert.Equal(new[] { Actions.Search, Actions.Page }, Menu.CurrentMenu.Select(i => i.Action));
            Assert.Equal("pageBistro", Menu.CurrentMenu[1].Page);

            // An id that is no node leaves the menu as it was.
            app.Phone.Device.Run(() => Menu.Mnu.NavigatedTo("icSearch"));
            // Still the two items set by the pageCafe navigation above.
            Assert.Equal(2, Menu.CurrentMenu.Count);
        }

        [Fact]
        public void UnknownIdsGiveNullAndUnknownPagesFallBackToTheErrorPage()
        {
            DocumentRepository document = DocumentRepository.Repository;
            // An id that names no node gives null, and so does an id that exists nowhere.
            Assert.Null(document.GetNode("icSearch"));
            Assert.Null(document.GetNode("nothing"));
            Assert.Null(document.GetImage("nothing"));

            FileRepository files = FileRepository.Repository;
            // Initialisation must be complete before the URI lookups below.
            Assert.True(files.IsInitComplete());
            // An unknown page id resolves to error.html in the app storage pages folder.
            Assert.Equal(new Uri(Path.Combine(app.AppStorage, "pages", "error.html")), files.GetUriFromEntityById("pageUnknown"));
            Assert.Equal(new Uri(Path.Combine(app.AppStorage, "pages", "market.html")), files.GetUriFromEntityById("pageMarket"));
            // A page that points outside the app gives that absolute URI instead of a local file.
            Assert.Equal(new Uri("https://museum.example/visit"), files.GetUriFromEntityById("pageMuseum"));
            Assert.Equal(new Uri(Path.Combine(app.AppStorage, "images", "logo.png")), files.GetUriFromEntityById("imgLogo"));
        }

        [Fact]
        public void SettingsOfEachKindReadBackAsSavedAndTheUdidIsTheSha1OfTheAndroidId()
        {
            FileSystem.Context storage = FileSystem.Context.Instance;
            storage.SaveSetting("test_bool", true);
            storage.SaveSetting("test_int", 42);
            storage.SaveSetting("test_string", "int:7");
            storage.SaveSetting("test_double", 1.5);

            // GetSetting returns an object: bool and int come back typed, and the string comes
            // back as stored even though it looks like the int encoding.
            Assert.Equal(true, storage.GetSetting("test_bool"));
            Assert.Equal(42, storage.GetSetting("test_int"));
            Assert.Equal("int:7", storage.GetSetting("test_string"));
            Assert.Null(storage.GetSetting("test_double"));
            // In the preferences file, an int is written as a string element with an "int:"
            // prefix.
            Assert.Contains("<string name=\"test_int\">int:42</string>", File.ReadAllText(Path.Combine(app.Folder, "device", "shared_prefs", "AndroidClientPrefs.xml")));

            storage.SaveFile("notes", "a.txt", new byte[] { 1, 2, 3 });
            Assert.True(storage.FileExists("notes", "a.txt"));
            Assert.Equal(new byte[] { 1, 2, 3 }, storage.GetFile("notes", "a.txt"));
            storage.DeleteFile("notes", "a.txt");
            Assert.Null(storage.GetFile("notes", "a.txt"));
            // An empty folder name looks at the root of the app storage.
            Assert.True(storage.ResourceExists("", "Content.xml"));
            Assert.False(storage.ResourceExists("", "Missing.xml"));

            // The device writes this id as 16 lowercase hex digits.
            string androidId = File.ReadAllText(Path.Combine(app.Folder, "device", "android_id"));
            Assert.Matches("^[0-9a-f]{16}$", androidId);
            // The UDID is the SHA-1 of the id's bytes, decoded from hex and written out by
            // Convert.ToHexString in uppercase, which gives 40 digits.
            Assert.Equal(Convert.ToHexString(SHA1.HashData(Convert.FromHexString(androidId))), storage.GetUDID());
        }
    }
}
