/*
 * Calls the static CSS converters in Utilities directly and checks the values they parse. For bad
 * input, each check also looks at the fallback value and at the name of the last analytics event
 * sent after a recorded count. Each error check first reads AppCenter.Sent.Count, so only events
 * raised by the conversions that follow are examined. The class belongs to the "app on device"
 * collection, so the converters run inside the app that is already started in this process.
 */
using System.Linq;
using Microsoft.AppCenter;
using Shared.DataAccessLayer;
using Silverlight;
using Xunit;

namespace AndroidClient.Tests
{
    /// <summary>
    /// The CSS conversions that turn the document's style attributes into view values, with their
    /// error paths (a fallback value and an analytics event, analytics being on).
    /// </summary>
    [Collection("app on device")]
    public class ConversionTests
    {
        /// <summary>
        /// The fixture is not stored; these tests only need the app to have been started before
        /// they run.
        /// </summary>
        public ConversionTests(AppOnDevice app)
        {
        }

        /// <summary>
        /// Takes the names of events recorded from index from onward; LastOrDefault gives null when
        /// nothing was sent, so an expected event name also fails the assertion when no event came
        /// at all.
        /// </summary>
        private static string LastEvent(int from)
        {
            return AppCenter.SentSince(from).Select(r => r.Name).LastOrDefault();
        }

        [Fact]
        public void ColorsReadRgbWithAlphaLastAndBadTextGivesRedAndAnEvent()
        {
            // Eight digits are read as RRGGBBAA: 00, 80 and 00 are red, green and blue, and the
            // trailing 80 is alpha, which gives FromArgb(0x80, 0x00, 0x80, 0x00).
            Assert.Equal(Color.FromArgb(0x80, 0x00, 0x80, 0x00), Utilities.ConvertCssToColor("#00800080"));
            // With six digits there is no alpha, so the colour comes out opaque at 0xFF.
            Assert.Equal(Color.FromArgb(0xFF, 0x12, 0x34, 0x56), Utilities.ConvertCssToColor("#123456"));

            // Taken before the bad input, so LastEvent sees only what the following conversion
            // sends.
            int sent = AppCenter.Sent.Count;
            // Colour names are not parsed: "blue" falls back to opaque red rather than to the
            // colour it names.
            Assert.Equal(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00), Utilities.ConvertCssToColor("blue"));
            Assert.Equal("ConvertCssToColor error", LastEvent(sent));

            // A bad alpha keeps the colour's channels, opaque.
            Assert.Equal(Color.FromArgb(0xFF, 0x12, 0x34, 0x56), Utilities.ConvertCssToColor("#123456ZZ"));
        }

        [Fact]
        public void RadiusThicknessAndDashesTakeOneOrFourValuesAndFallBackOnErrors()
        {
            // Three values are neither one nor four, so only the first is used, and every corner
            // gets 3.
            CornerRadius uniform = Utilities.ConvertCssToCornerRadius("3 9 9");
            Assert.Equal((3.0, 3.0, 3.0, 3.0), (uniform.TopLeft, uniform.TopRight, uniform.BottomRight, uniform.BottomLeft));
            CornerRadius four = Utilities.ConvertCssToCornerRadius("1 2 3 4");
            Assert.Equal((1.0, 2.0, 3.0, 4.0), (four.TopLeft, four.TopRight, four.BottomRight, four.BottomLeft));
            // Four widths are in CSS order: top, right, bottom, left.
            Thickness thickness = Utilities.ConvertCssToThickness("1 2 3 4");
            // "1 2 3 4" gives Top 1, Right 2, Bottom 3 and Left 4, so the tuple listed as Left,
            // Top, Right, Bottom reads (4, 1, 2, 3).
            Assert.Equal((4.0, 1.0, 2.0, 3.0), (thickness.Left, thickness.Top, thickness.Right, thickness.Bottom));

            int sent = AppCenter.Sent.Count;
            // An unreadable radius falls back to 0 on the corner checked here.
            Assert.Equal(0.0, Utilities.ConvertCssToCornerRadius("wide").TopLeft);
            Assert.Equal("ConvertCssToCornerRadius error", LastEvent(sent));
            Assert.Equal(0.0, Utilities.ConvertCssToThickness("a b c d").Left);
            Assert.Equal("ConvertCssToThickness error", LastEvent(sent));
            // Numbers read before a bad one are kept.
            Assert.Equal(new[] { 4.0 }, Utilities.ConvertCssStyleToDoubleCollection("4 x 2"));
            // Reading stops at "x", so the 2 after it is never read, and the error event is still
            // sent.
            Assert.Equal("ConvertCssStyleToDoubleCollection error", LastEvent(sent));
        }

        [Fact]
        public void KeywordsMapCaseInsensitivelyAndUnknownOnesGiveTheDefault()
        {
            // Keywords match regardless of case; "oblique" has no mapping and gives Normal.
            Assert.Equal(FontStyleType.Italic, Utilities.ConvertCssToFontStyle("ITALIC").Style);
            Assert.Equal(FontStyleType.Normal, Utilities.ConvertCssToFontStyle("oblique").Style);
            // "bolder" maps to ExtraBold and "lighter" to Light, but numeric weights such as 700
            // are not mapped and give Normal.
            Assert.Equal(FontWeightType.ExtraBold, Utilities.ConvertCssToFontWeight("bolder").Weight);
            Assert.Equal(FontWeightType.Light, Utilities.ConvertCssToFontWeight("Lighter").Weight);
            Assert.Equal(FontWeightType.Normal, Utilities.ConvertCssToFontWeight("700").Weight);
            // "justify" means Stretch; "start" is not mapped and falls to the default, Left.
            Assert.Equal(HorizontalAlignment.Stretch, Utilities.ConvertCssToHorizontalAlignment("justify"));
            Assert.Equal(HorizontalAlignment.Left, Utilities.ConvertCssToHorizontalAlignment("start"));
            // "MIDDLE" matches middle without case and gives Center; "baseline" has no mapping and
            // gives Top.
            Assert.Equal(VerticalAlignment.Center, Utilities.ConvertCssToVerticalAlignment("MIDDLE"));
            Assert.Equal(VerticalAlignment.Top, Utilities.ConvertCssToVerticalAlignment("baseline"));
            // "stretch" gives UniformToFill, while "cover" is unmapped and gives None.
            Assert.Equal(Stretch.UniformToFill, Utilities.ConvertCssToStretch("stretch"));
            Assert.Equal(Stretch.None, Utilities.ConvertCssToStretch("cover"));
        }
    }
}
