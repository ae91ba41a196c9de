/*
 * Gives screens app-wide settings and per-node display values, read from the repositories whenever
 * they are asked for. Base holds static state in three groups: scale factors that callers assign,
 * settings and timestamps passed through to FileRepository, and write-only properties that start
 * service-layer work with a Callbacks bundle. IndexElement stores only a node id and builds
 * Header, Footer and Characteristics objects. Each of these keeps that id plus a
 * CharacteristicsType and queries DocumentRepository on every property read. For Page nodes it
 * also picks one AvailableData value from the page's detail count and hands it to the Detail and
 * Line objects. FontCharacteristics uses that value with a location to look up a model detail or
 * line, falling back to DetailFormatRepository defaults when none is found.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Silverlight;
using Shared.DataAccessLayer;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Shared.ViewModel
{
    /// <summary>
    /// Static app-wide state for every screen. Most members read through to the storage, document
    /// and platform repositories on every access rather than caching.
    /// </summary>
    public abstract class Base
    {
        /// <summary>
        /// Holds whether an analytics timer is running and under which event id; it starts as not
        /// running with an empty id.
        /// </summary>
        public static class AnalyticsTimerActive
        {
            public static bool Flag { get; set; }
            public static string EventId { get; set; }
            /// <summary>
            /// A static constructor runs once, before the first access to Flag or EventId. It
            /// leaves EventId non-null, so readers see an empty string rather than null until a
            /// caller assigns an id.
            /// </summary>
            static AnalyticsTimerActive()
            {
                Flag = false;
                EventId = string.Empty;
            }
        }
        /// <summary>
        /// These are plain static slots with no backing store. They start null and hold whatever
        /// IndexElement a caller last assigned, for the life of the process only.
        /// </summary>
        public static IndexElement CurrentNode { get; set; }
        public static IndexElement IndexNode { get; set; }

        /// <summary>
        /// All scale factors are plain static doubles that start at 0 until some caller assigns
        /// them. Nothing here derives them from the normalized screen size or DeviceScaleFactor, so
        /// multiplying by one before it is set yields 0.
        /// </summary>
        public static Double GridImageScaleFactor { get; set; }
        public static Double ListImageScaleFactor { get; set; }
        public static Double ListTextScaleFactor { get; set; }
        public static Double ListLineHeightScaleFactor { get; set; }
        public static Double GridTextScaleFactor { get; set; }
        public static Double GridLineHeightScaleFactor { get; set; }
        /// <summary>
        /// Reference screen size in pixels (1080 x 1920 portrait); layout sizes are expressed
        /// against it before device scaling.
        /// </summary>
        public static int NormalizedScreenWidth { get { return 1080; } }
        /// <summary>
        /// Width over height is 1080:1920, which is 9:16 portrait. For example, an element laid out
        /// 540 normalized units wide covers half the reference width before any device scaling.
        /// </summary>
        public static int NormalizedScreenHeight { get { return 1920; } }
        /// <summary>
        /// Like the other factors, the font scale factors default to 0 and are only stored here,
        /// never computed.
        /// </summary>
        public static Double GridFontScaleFactor { get; set; }
        public static Double ListFontScaleFactor { get; set; }
        /// <summary>
        /// DeviceScaleFactor is not used by any getter in this class. Its value is whatever a
        /// caller last wrote.
        /// </summary>
        public static Double DeviceScaleFactor { get; set; }
        /// <summary>
        /// The setter ignores the assigned value; any assignment only asks the service layer to
        /// create an identifier.
        /// </summary>
        public static Guid? AppUniqueDeviceId { get { return ServiceLayer.Context.Instance.GetAppUniqueDeviceID(); } set { ServiceLayer.Context.Instance.CreateAppUniqueDeviceID(); } }
        /// <summary>
        /// Stored presence alone means initialized. Assigning false writes nothing, so once the
        /// flag is set it can't be cleared through this property.
        /// </summary>
        public static bool AppInitialized { get { return FileRepository.Repository.GetSettingByKey("app_initialized") != null ? true : false; } set { if (value) FileRepository.Repository.SaveSettingByKey("app_initialized", value); } }
        /// <summary>
        /// Reads 0 when the key has never been saved. The stored object is unboxed as int, so it
        /// must have been saved as an int.
        /// </summary>
        public static int CoachMarksViews { get { return FileRepository.Repository.GetSettingByKey("coachmarks_viewed") != null ? (int)FileRepository.Repository.GetSettingByKey("coachmarks_viewed") : 0; } set { FileRepository.Repository.SaveSettingByKey("coachmarks_viewed", value); } }

        /// <summary>
        /// Write-only trigger: assigning callbacks starts the daily update check at once for the
        /// current locality and the baseline timestamp.
        /// </summary>
        public static Callbacks ContinueAtAfterDailyUpdateCheck { set { ServiceLayer.Context.Instance.CheckForDailyUpdate(Locality.Localty, CurrentBaselineTimestamp, value.NavigateTo, value.ProgressStart, value.ProgressStop); } }
        /// <summary>
        /// Write-only trigger: assigning callbacks saves the current profile and fetches content,
        /// using the supplied navigation and progress actions.
        /// </summary>
        public static Callbacks ContinueAfterBaselineCheck { set { ServiceLayer.Context.Instance.SaveUserProfileAndGetContent(UserProfile.Profile, Locality.Localty, value.NavigateTo, value.ProgressStart, value.ProgressStop); } }
        /// <summary>
        /// Write-only. It stores the flag under "baseline_files_saved" and, unlike AppInitialized,
        /// writes false as well as true. Reading it back has to go through FileRepository with the
        /// same key.
        /// </summary>
        public static Boolean BaselineFilesSaved { set { FileRepository.Repository.SaveSettingByKey("baseline_files_saved", value); } }
        /// <summary>
        /// Same pattern as BaselineFilesSaved, under the key "update_files_saved". False is written
        /// too.
        /// </summary>
        public static Boolean UpdateFilesSaved { set { FileRepository.Repository.SaveSettingByKey("update_files_saved", value); } }
        /// <summary>
        /// The timestamps pass straight through to FileRepository, so defaults and persistence are
        /// decided there. ContinueAtAfterDailyUpdateCheck reads CurrentBaselineTimestamp at the
        /// moment its callbacks are assigned, so this value must be set before that assignment for
        /// the check to use it.
        /// </summary>
        public static DateTime CurrentBaselineTimestamp { get { return FileRepository.Repository.CurrentBaselineTimestamp; } set { FileRepository.Repository.CurrentBaselineTimestamp = value; } }
        public static DateTime CurrentUpdateTimestamp { get { return FileRepository.Repository.CurrentUpdateTimestamp; } set { FileRepository.Repository.CurrentUpdateTimestamp = value; } }
        public static DateTime NewUpdateTimestamp { get { return FileRepository.Repository.NewUpdateTimestamp; } set { FileRepository.Repository.NewUpdateTimestamp = value; } }

        /// <summary>
        /// Each color read calls the platform repository again. A binding that reads these often
        /// repeats the call each time, with no caching in Base.
        /// </summary>
        public static Silverlight.Color AppearanceNavBarColor { get { return PlatformSpecificInfoRepository.Repository.GetAppearanceNavBarColor(); } }
        public static Silverlight.Color AppearanceNavBarTextColor { get { return PlatformSpecificInfoRepository.Repository.GetAppearanceNavBarTextColor(); } }
        public static Silverlight.Color AppearanceToolBarColor { get { return PlatformSpecificInfoRepository.Repository.GetAppearanceToolBarColor(); } }
        public static Silverlight.Color AppearanceToolBarIconColor { get { return PlatformSpecificInfoRepository.Repository.GetAppearanceToolBarIconColor(); } }

        /// <summary>
        /// AnalyticsEnabled and AnalyticsKey each call GetAnalyticsInfo separately. Reading both
        /// therefore makes two calls, and the pair comes from two separate calls rather than one
        /// snapshot.
        /// </summary>
        public static Boolean AnalyticsEnabled { get { return PlatformSpecificInfoRepository.Repository.GetAnalyticsInfo().Enabled; } }
        public static String AnalyticsKey { get { return PlatformSpecificInfoRepository.Repository.GetAnalyticsInfo().Key; } }

        /// <summary>
        /// The three ad properties each fetch GetAdsInfo on their own, so enabled state, unit id
        /// and position come from separate calls.
        /// </summary>
        public static Boolean AdsEnabled { get { return PlatformSpecificInfoRepository.Repository.GetAdsInfo().Enabled; } }
        public static String AdUnitId { get { return PlatformSpecificInfoRepository.Repository.GetAdsInfo().AdUnitId; } }
        public static String AdPosition { get { return PlatformSpecificInfoRepository.Repository.GetAdsInfo().AdPosition; } }

        /// <summary>
        /// Groups the three continuations passed to service calls; the constructor arguments go in
        /// the order navigate, progress start, progress stop.
        /// </summary>
        public struct Callbacks
        {
            /// <summary>
            /// The fields are public and mutable, and Callbacks is a struct. Base's trigger setters
            /// receive a copy of it and pass these delegates unchanged to the service layer.
            /// default(Callbacks) leaves all three null.
            /// </summary>
            public Action NavigateTo;
            public Action ProgressStart;
            public Action ProgressStop;

            /// <summary>
            /// The constructor stores its arguments in the given order without checking them for
            /// null.
            /// </summary>
            public Callbacks(Action navigateTo, Action progressStart, Action progressStop)
            {
                NavigateTo = navigateTo;
                ProgressStart = progressStart;
                ProgressStop = progressStop;
            }
        }
    }

    /// <summary>
    /// View model for one document node. It keeps only the node id and re-fetches the node on every
    /// property read, so values follow document updates.
    /// </summary>
    public class IndexElement
    {
        /// <summary>
        /// Empty is the catch-all that NodeStyle returns for any model style other than Grid or
        /// List.
        /// </summary>
        public enum Style { List, Grid, Empty }
        /// <summary>
        /// The node id is the only state of the element. Each getter below looks the node up again,
        /// so a change in the repository shows on the next read without rebuilding this object.
        /// </summary>
        protected string nodeId;
        /// <summary>
        /// Returns the Id of the node the repository hands back for nodeId, rather than the stored
        /// string itself.
        /// </summary>
        public string Id { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Id; } }
        /// <summary>
        /// Maps the model's style onto this enum; any style other than Grid or List becomes Empty.
        /// </summary>
        public Style NodeStyle { get { var style = (Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId) as Shared.Model.Node).NodeStyle; if (style == Shared.Model.Node.Style.Grid) return Style.Grid; else if (style == Shared.Model.Node.Style.List) return Style.List; else return Style.Empty; } }
        /// <summary>
        /// Label and Menu each do their own lookup. Reading both costs two GetNode calls.
        /// </summary>
        public string Label { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Label; } }
        public string Menu { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Menu; } }

        /// <summary>
        /// The constructor fills Header, Footer and Characteristics for every node. The four
        /// properties below are set only in the Page branch.
        /// </summary>
        public Header Header { get; set; }
        public Footer Footer { get; set; }
        public Characteristics Characteristics { get; set; }
        public Detail LeftDetail { get; set; }
        public Detail RightDetail { get; set; }
        public Line TopLine { get; set; }
        public Line BottomLine { get; set; }
        /// <summary>
        /// Construction builds every sub-object eagerly, but those objects keep only the id and
        /// type. The only repository work here is the Page test and, for pages, up to two more
        /// GetNode calls for the detail count and type. If GetNode returns null, the type test is
        /// false and only the first three properties are built.
        /// </summary>
        public IndexElement(string nodeId)
        {
            this.nodeId = nodeId;
            Header = new Header(nodeId);
            Footer = new Footer(nodeId);
            Characteristics = new Characteristics(nodeId, CharacteristicsType.Node);

            // Only Page nodes get details and lines; for other nodes LeftDetail, RightDetail,
            // TopLine and BottomLine stay null.
            if (Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId) is Shared.Model.Page)
            {
                // Detail count selects the layout: 0 (or more than 2) means business listing only,
                // 1 depends on its type, and 2 means offers and events.
                var numberOfDetails = (Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId) as Shared.Model.Page).Details.Count;
                // BusinessListingOnly is the starting value and is kept when the count is 0 or
                // more than 2. For example, a page with three details ends up as
                // BusinessListingOnly.
                var availableData = AvailableData.BusinessListingOnly;
                // The type test uses string ==, which is ordinal and case-sensitive. A single
                // detail typed "offers" gives OffersNoEvents, while "Offers" or "events" gives
                // NoOffersEvents.
                if (numberOfDetails == 1)
                {
                    // With a single detail, type "offers" means offers without events, and any
                    // other type is treated as events without offers.
                    if ((Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId) as Shared.Model.Page).Details[0].Type == "offers")
                        availableData = AvailableData.OffersNoEvents;
                    else
                        availableData = AvailableData.NoOffersEvents;
                }
                // With exactly two details, their types are not inspected at all. Order and
                // duplicates make no difference: two "offers" details still give OffersEvents.
                if (numberOfDetails == 2)
                {
                    availableData = AvailableData.OffersEvents;
                }
                // All four objects receive the same AvailableData, so left and right details and
                // top and bottom lines resolve against one case. They differ only by location.
                LeftDetail = new Detail(nodeId, Detail.DetailLocation.Left, availableData);
                RightDetail = new Detail(nodeId, Detail.DetailLocation.Right, availableData);
                TopLine = new Line(nodeId, Line.LineLocation.Top, availableData);
                BottomLine = new Line(nodeId, Line.LineLocation.Bottom, availableData);
            }
        }
    }

    /// <summary>
    /// Header values are read live from the node each time a property is accessed.
    /// </summary>
    public class Header
    {
        /// <summary>
        /// Each getter dereferences GetNode(nodeId).Header, so content, height and visibility
        /// reflect the node at the time of the read.
        /// </summary>
        private string nodeId;
        public string Content { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Content; } }
        public int Height { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Height; } }
        public Silverlight.Visibility Visibility { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Visibility; } }

        public Characteristics Characteristics { get; set; }
        /// <summary>
        /// The Header type makes the nested Characteristics read from the node's header
        /// characteristics instead of the node's own.
        /// </summary>
        public Header(string nodeId)
        {
            this.nodeId = nodeId;
            Characteristics = new Characteristics(nodeId, CharacteristicsType.Header);
        }
    }

    /// <summary>
    /// Mirrors Header but reads the node's Footer part. Its Characteristics use the Footer type, so
    /// background and border resolve from the footer's characteristics.
    /// </summary>
    public class Footer
    {
        private string nodeId;
        public string Content { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Content; } }
        public int Height { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Height; } }
        public Silverlight.Visibility Visibility { get { return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Visibility; } }

        public Characteristics Characteristics { get; set; }
        public Footer(string nodeId)
        {
            this.nodeId = nodeId;
            Characteristics = new Characteristics(nodeId, CharacteristicsType.Footer);
        }
    }


    /// <summary>
    /// Holds no style values itself. It only groups four resolvers that share one id and one
    /// CharacteristicsType.
    /// </summary>
    public class Characteristics
    {
        /// <summary>
        /// The id "search" is special: it uses the repository's Search characteristics instead of
        /// looking up a node.
        /// </summary>
        internal static Shared.Model.Characteristics getNodeCharacteristics(string nodeId)
        {
            // Only Node-type getters go through this helper. Header and Footer getters call
            // GetNode directly, so with the id "search" they still look up a node rather than the
            // Search characteristics.
            if (nodeId == "search")
                return Shared.DataAccessLayer.DocumentRepository.Repository.Search.Characteristics;
            else
                return Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Characteristics;

        }

        public BackgroundCharacteristics Background { get; set; }
        public FontCharacteristics Font { get; set; }
        public TextCharacteristics Text { get; set; }
        public BorderCharacteristics Border { get; set; }

        /// <summary>
        /// No lookup happens here. Each resolver stores the same id and type and queries the
        /// repository later, when one of its properties is read.
        /// </summary>
        public Characteristics(string nodeId, CharacteristicsType type)
        {
            Background = new BackgroundCharacteristics(nodeId, type);
            Font = new FontCharacteristics(nodeId, type);
            Text = new TextCharacteristics(nodeId, type);
            Border = new BorderCharacteristics(nodeId, type);
        }
    }

    /// <summary>
    /// Holds only font and text, with no background or border, for labels, values and lines inside
    /// a page.
    /// </summary>
    public class DetailCharacteristics
    {
        public FontCharacteristics Font { get; set; }
        public TextCharacteristics Text { get; set; }

        /// <summary>
        /// Used for detail labels and values. The line location in the nested resolvers is left at
        /// its enum default.
        /// </summary>
        public DetailCharacteristics(string nodeId, CharacteristicsType type, Detail.DetailLocation detailLocation, AvailableData availableData)
        {
            Font = new FontCharacteristics(nodeId, type, detailLocation, availableData);
            Text = new TextCharacteristics(nodeId, type, detailLocation, availableData);
        }

        /// <summary>
        /// Used for lines. The detail location in the nested resolvers is left at its enum default.
        /// </summary>
        public DetailCharacteristics(string nodeId, CharacteristicsType type, Line.LineLocation lineLocation, AvailableData availableData)
        {
            Font = new FontCharacteristics(nodeId, type, lineLocation, availableData);
            Text = new TextCharacteristics(nodeId, type, lineLocation, availableData);
        }
    }

    /// <summary>
    /// Each getter starts from a default and then overrides it from the node, header or footer.
    /// Other characteristic types return the default: transparent black, opacity 1, no image, left
    /// aligned, no stretch.
    /// </summary>
    public class BackgroundCharacteristics
    {
        /// <summary>
        /// Only these two fields drive every getter. The type picks which model part, the node's
        /// own, header or footer characteristics, replaces the default.
        /// </summary>
        private string nodeId;
        private CharacteristicsType type;

        /// <summary>
        /// The three ifs are independent rather than chained. Since type holds one value, at most
        /// one branch runs, so each read costs at most one lookup. For example, a Header instance
        /// returns the header background color in place of transparent black.
        /// </summary>
        public Color Color { get { Color c = Silverlight.Color.FromArgb(0, 0, 0, 0); if (type == CharacteristicsType.Node) c = Characteristics.getNodeCharacteristics(nodeId).Background.Color; if (type == CharacteristicsType.Header) c = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Background.Color; if (type == CharacteristicsType.Footer) c = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Background.Color; return c; } }
        /// <summary>
        /// The opacity default of 1.0 is fully opaque. It pairs with the fully transparent default
        /// color, so an unhandled type still draws nothing visible from color alone.
        /// </summary>
        public Double Opacity { get { Double o = 1.0; if (type == CharacteristicsType.Node) o = Characteristics.getNodeCharacteristics(nodeId).Background.Opacity; if (type == CharacteristicsType.Header) o = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Background.Opacity; if (type == CharacteristicsType.Footer) o = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Background.Opacity; return o; } }
        /// <summary>
        /// An empty reference yields null without loading an image. A null reference also differs
        /// from "" and is passed to GetImage.
        /// </summary>
        public Byte[] Image { get { String r = null; if (type == CharacteristicsType.Node) r = Characteristics.getNodeCharacteristics(nodeId).Background.Image; if (type == CharacteristicsType.Header) r = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Background.Image; if (type == CharacteristicsType.Footer) r = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Background.Image; return r != "" ? Shared.DataAccessLayer.DocumentRepository.Repository.GetImage(r) : null; } }
        /// <summary>
        /// Left is kept for Label, Value and Line types. Only Node, Header and Footer types replace
        /// it from the model.
        /// </summary>
        public Silverlight.HorizontalAlignment Position { get { Silverlight.HorizontalAlignment p = Silverlight.HorizontalAlignment.Left; if (type == CharacteristicsType.Node) p = Characteristics.getNodeCharacteristics(nodeId).Background.Position; if (type == CharacteristicsType.Header) p = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Background.Position; if (type == CharacteristicsType.Footer) p = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Background.Position; return p; } }
        public Silverlight.Stretch Stretch { get { Silverlight.Stretch s = Silverlight.Stretch.None; if (type == CharacteristicsType.Node) s = Characteristics.getNodeCharacteristics(nodeId).Background.Stretch; if (type == CharacteristicsType.Header) s = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Background.Stretch; if (type == CharacteristicsType.Footer) s = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Background.Stretch; return s; } }

        /// <summary>
        /// The constructor only stores its arguments. Repository lookups wait until a property is
        /// read.
        /// </summary>
        public BackgroundCharacteristics(string nodeId, CharacteristicsType type)
        {
            this.nodeId = nodeId;
            this.type = type;
        }
    }

    /// <summary>
    /// Follows the same default-then-override pattern as BackgroundCharacteristics, reading the
    /// Border part of the selected characteristics.
    /// </summary>
    public class BorderCharacteristics
    {
        private string nodeId;
        private CharacteristicsType type;

        /// <summary>
        /// The defaults are transparent black, a null dash pattern, zero radius and 1-unit
        /// thickness, returned for any type other than Node, Header or Footer.
        /// </summary>
        public Color Color { get { Color c = Silverlight.Color.FromArgb(0, 0, 0, 0); if (type == CharacteristicsType.Node) c = Characteristics.getNodeCharacteristics(nodeId).Border.Color; if (type == CharacteristicsType.Header) c = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Border.Color; if (type == CharacteristicsType.Footer) c = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Border.Color; return c; } }
        /// <summary>
        /// For Node, Header and Footer types, the result is whatever the model holds, including
        /// null if the model has no pattern.
        /// </summary>
        public DoubleCollection Style { get { DoubleCollection p = null; if (type == CharacteristicsType.Node) p = Characteristics.getNodeCharacteristics(nodeId).Border.Style; if (type == CharacteristicsType.Header) p = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Border.Style; if (type == CharacteristicsType.Footer) p = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Border.Style; return p; } }
        /// <summary>
        /// A Footer instance returns the footer's border radius. Any type without a branch keeps a
        /// radius of 0.
        /// </summary>
        public CornerRadius Radius { get { CornerRadius r = new CornerRadius(0); if (type == CharacteristicsType.Node) r = Characteristics.getNodeCharacteristics(nodeId).Border.Radius; if (type == CharacteristicsType.Header) r = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Border.Radius; if (type == CharacteristicsType.Footer) r = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Border.Radius; return r; } }
        public Thickness Thickness { get { Thickness t = new Thickness(1); if (type == CharacteristicsType.Node) t = Characteristics.getNodeCharacteristics(nodeId).Border.Thickness; if (type == CharacteristicsType.Header) t = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Border.Thickness; if (type == CharacteristicsType.Footer) t = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Border.Thickness; return t; } }

        /// <summary>
        /// The constructor only stores the id and type. The border lookups happen on each property
        /// read.
        /// </summary>
        public BorderCharacteristics(string nodeId, CharacteristicsType type)
        {
            this.nodeId = nodeId;
            this.type = type;
        }
    }

    /// <summary>
    /// Resolves fonts for every characteristic type. For Label, Value and Line, when the matching
    /// model detail or line is missing, it falls back to the shared DetailFormat defaults.
    /// </summary>
    public class FontCharacteristics
    {
        /// <summary>
        /// The location and availableData fields only matter for Label, Value and Line types. Each
        /// constructor sets at most one location, so the other stays at its enum default.
        /// </summary>
        private string nodeId;
        private CharacteristicsType type;
        private Detail.DetailLocation detailLocation;
        private Line.LineLocation lineLocation;
        private AvailableData availableData;

        /// <summary>
        /// Node, Header and Footer types never touch the location fields, which stay at their enum
        /// defaults when the two-argument constructor is used.
        /// </summary>
        public FontFamily Family
        {
            // The switch starts from a fixed family name and replaces it for every case except
            // default. The named family is therefore returned only for a type with no case here.
            get
            {
                FontFamily f = new FontFamily("Portable User Interface");
                Shared.Model.Detail d = null;
                Shared.Model.Line l = null;

                switch (type)
                {
                    case CharacteristicsType.Node:
                        f = Characteristics.getNodeCharacteristics(nodeId).Font.Family;
                        break;
                    case CharacteristicsType.Header:
                        f = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Font.Family;
                        break;
                    case CharacteristicsType.Footer:
                        f = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Font.Family;
                        break;
                    case CharacteristicsType.Label:
                        // Label and Value both resolve the detail at this location for the stored
                        // AvailableData. They read LabelCharacteristics or ValueCharacteristics
                        // respectively, and use the shared DetailFormat entry when the lookup
                        // returns null.
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        f = d != null ? d.LabelCharacteristics.Font.Family : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Label.Font.Family;
                        break;
                    case CharacteristicsType.Value:
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        f = d != null ? d.ValueCharacteristics.Font.Family : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Value.Font.Family;
                        break;
                    case CharacteristicsType.Line:
                        // Line types look up the model line at lineLocation. When no line is
                        // found, the shared DetailFormat.Line font applies instead.
                        l = Line.getModelLine(nodeId, lineLocation, availableData);
                        f = l != null ? l.Characteristics.Font.Family : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Line.Font.Family;
                        break;
                    default:
                        break;
                }
                return f;
            }
        }
        /// <summary>
        /// Size follows the same switch as Family. Each case does one repository lookup per read.
        /// </summary>
        public Double Size
        {
            get
            {
                // Default size 0 is returned only for an unhandled type.
                Double z = 0.0;
                Shared.Model.Detail d = null;
                Shared.Model.Line l = null;

                switch (type)
                {
                    case CharacteristicsType.Node:
                        z = Characteristics.getNodeCharacteristics(nodeId).Font.Size;
                        break;
                    case CharacteristicsType.Header:
                        z = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Font.Size;
                        break;
                    case CharacteristicsType.Footer:
                        z = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Font.Size;
                        break;
                    case CharacteristicsType.Label:
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        // A left label whose detail exists gets that detail's label size. If
                        // getModelDetail returns null, for example when nothing matches this
                        // location and data case, the shared Label size is used.
                        z = d != null ? d.LabelCharacteristics.Font.Size : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Label.Font.Size;
                        break;
                    case CharacteristicsType.Value:
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        z = d != null ? d.ValueCharacteristics.Font.Size : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Value.Font.Size;
                        break;
                    case CharacteristicsType.Line:
                        l = Line.getModelLine(nodeId, lineLocation, availableData);
                        z = l != null ? l.Characteristics.Font.Size : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Line.Font.Size;
                        break;
                    default:
                        break;
                }
                return z;
            }
        }
        /// <summary>
        /// Style repeats the Family switch with FontStyle. Every handled type overrides the Normal
        /// default.
        /// </summary>
        public FontStyle Style
        {
            get
            {
                FontStyle y = FontStyles.Normal;
                Shared.Model.Detail d = null;
                Shared.Model.Line l = null;

                switch (type)
                {
                    case CharacteristicsType.Node:
                        y = Characteristics.getNodeCharacteristics(nodeId).Font.Style;
                        break;
                    case CharacteristicsType.Header:
                        y = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Font.Style;
                        break;
                    case CharacteristicsType.Footer:
                        y = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Font.Style;
                        break;
                    case CharacteristicsType.Label:
                        // Both the lookup and the fallback sit on one line here, but the behaviour
                        // matches the Value and Line cases below.
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData); y = d != null ? d.LabelCharacteristics.Font.Style : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Label.Font.Style;
                        break;
                    case CharacteristicsType.Value:
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        y = d != null ? d.ValueCharacteristics.Font.Style : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Value.Font.Style;
                        break;
                    case CharacteristicsType.Line:
                        l = Line.getModelLine(nodeId, lineLocation, availableData);
                        y = l != null ? l.Characteristics.Font.Style : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Line.Font.Style;
                        break;
                    default:
                        break;
                }

                return y;
            }
        }
        /// <summary>
        /// Weight repeats the same switch with FontWeight. Only an unhandled type keeps the Normal
        /// default.
        /// </summary>
        public FontWeight Weight
        {
            get
            {
                FontWeight w = FontWeights.Normal;
                Shared.Model.Detail d = null;
                Shared.Model.Line l = null;

                switch (type)
                {
                    case CharacteristicsType.Node:
                        w = Characteristics.getNodeCharacteristics(nodeId).Font.Weight;
                        break;
                    case CharacteristicsType.Header:
                        w = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Header.Characteristics.Font.Weight;
                        break;
                    case CharacteristicsType.Footer:
                        w = Shared.DataAccessLayer.DocumentRepository.Repository.GetNode(nodeId).Footer.Characteristics.Font.Weight;
                        break;
                    case CharacteristicsType.Label:
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        w = d != null ? d.LabelCharacteristics.Font.Weight : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Label.Font.Weight;
                        break;
                    case CharacteristicsType.Value:
                        d = Detail.getModelDetail(nodeId, detailLocation, availableData);
                        w = d != null ? d.ValueCharacteristics.Font.Weight : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Value.Font.Weight;
                        break;
                    case CharacteristicsType.Line:
                        l = Line.getModelLine(nodeId, lineLocation, availableData);
                        w = l != null ? l.Characteristics.Font.Weight : Shared.DataAccessLayer.DetailFormatRepository.Repository.DetailFormat.Line.Font.Weight;
                        break;
                    default:
                        break;
                }
                return w;
            }
        }

        /// <summary>
        /// Used for node, header and footer fonts, so detailLocation, lineLocation and
        /// availableData stay at their defaults.
        /// </summary>
        public FontCharacteristics(string nodeId, CharacteristicsType type)
        {
            this.nodeId = nodeId;
            this.type = type;
        }

        /// <summary>
        /// Used for Label and Value fonts. lineLocation stays at its default, so a Line-type
        /// instance built with this constructor resolves the default line location.
        /// </summary>
        public FontCharacteristics(string nodeId, CharacteristicsType type, Detail.DetailLocation detailLocation, AvailableData availableData)
        {
            this.nodeId = nodeId;
            this.type = type;
            this.detailLocation = detailLocation;
            this.availableData = availableData;
        }

        /// <summary>
        /// Used for Line fonts. detailLocation stays at its default, so a Label or Value instance
        /// built here would look up the default detail location.
        /// </summary>
        public FontCharacteristics(string nodeId, CharacteristicsType type, Line.LineLocation lineLocation, AvailableData availableData)
        {
            this.nodeId = nodeId;
            this.type = type;
            this.lineLocation = lineLocation;
            this.availableData = availableData;
        }
    }
}
