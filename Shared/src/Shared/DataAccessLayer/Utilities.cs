/*
 * Turns the attributes of XML layout elements into styling and content models. The Extract methods
 * read CSS-style attribute names and, for each one present, overwrite the matching property on a
 * characteristics value that the caller has already seeded, from the shared DetailFormat entries
 * for details or from the parent node's header or footer. Keyword attributes go through the
 * ConvertCssTo helpers, which match case-insensitively and fall back to a fixed default for
 * unknown text. The colour, radius, border-style and thickness parsers catch their own exceptions,
 * return a default, and report the failure to App Center with the current stack when analytics is
 * enabled. Direct double and Int32 conversions in the Extract methods are not caught and propagate
 * to the caller.
 */
using Microsoft.AppCenter.Analytics;
using Silverlight;
using Shared.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Base = Shared.ViewModel.Base;

namespace Shared.DataAccessLayer
{
    /// <summary>
    /// Static helpers with no fields; the only outside state they read is Base.AnalyticsEnabled and
    /// DetailFormatRepository.Repository.DetailFormat.
    /// </summary>
    class Utilities
    {
        /// <summary>
        /// Overwrites only the properties whose attribute is present, so an element with none of
        /// these attributes leaves the seeded values unchanged. Callers copy the value out, pass it
        /// by ref and assign it back, so the edit reaches the owner even if the type has value
        /// semantics.
        /// </summary>
        public static void ExtractCharacteristics(XElement element, ref Characteristics characteristics)
        {
            if (element.Attribute("background-image") != null)
            {
                characteristics.Background.Image = element.Attribute("background-image").Value;
            }
            if (element.Attribute("background-color") != null)
            {
                characteristics.Background.Color = ConvertCssToColor(element.Attribute("background-color").Value);
            }
            if (element.Attribute("background-opacity") != null)
            {
                // The explicit XAttribute cast parses with XmlConvert, so a value such as "50%"
                // throws FormatException, and nothing here catches it; font-size and line-height
                // behave the same way, and any properties set before the throw stay set on the ref
                // value.
                characteristics.Background.Opacity = (double) element.Attribute("background-opacity");
            }
            if (element.Attribute("background-position") != null)
            {
                // background-position reuses the text-align mapping, so only left, center, right
                // and justify are meaningful; any other value becomes Left.
                characteristics.Background.Position = ConvertCssToHorizontalAlignment(element.Attribute("background-position").Value);
            }
            if (element.Attribute("background-size") != null)
            {
                // Only "stretch" gives UniformToFill; every other value, including CSS "cover",
                // gives None.
                characteristics.Background.Stretch = ConvertCssToStretch(element.Attribute("background-size").Value);
            }

            if (element.Attribute("border-color") != null)
            {
                characteristics.Border.Color = ConvertCssToColor(element.Attribute("border-color").Value);
            }
            if (element.Attribute("border-radius") != null)
            {
                characteristics.Border.Radius = ConvertCssToCornerRadius(element.Attribute("border-radius").Value);
            }
            if (element.Attribute("border-style") != null)
            {
                // border-style is read as space-separated numbers, not a CSS keyword: "4 2" yields
                // a two-item dash pattern.
                characteristics.Border.Style = ConvertCssStyleToDoubleCollection(element.Attribute("border-style").Value);
            }
            if (element.Attribute("border-width") != null)
            {
                characteristics.Border.Thickness = ConvertCssToThickness(element.Attribute("border-width").Value);
            }

            if (element.Attribute("font-family") != null)
            {
                characteristics.Font.Family = new FontFamily(element.Attribute("font-family").Value);
            }
            if (element.Attribute("font-size") != null)
            {
                characteristics.Font.Size = (double) element.Attribute("font-size");
            }
            if (element.Attribute("font-style") != null)
            {
                characteristics.Font.Style = ConvertCssToFontStyle(element.Attribute("font-style").Value);
            }
            if (element.Attribute("font-weight") != null)
            {
                characteristics.Font.Weight = ConvertCssToFontWeight(element.Attribute("font-weight").Value);
            }

            if (element.Attribute("color") != null)
            {
                characteristics.Text.Color = ConvertCssToColor(element.Attribute("color").Value);
            }
            if (element.Attribute("text-background") != null)
            {
                characteristics.Text.Background = ConvertCssToColor(element.Attribute("text-background").Value);
            }
            if (element.Attribute("line-height") != null)
            {
                characteristics.Text.LineHeight = (double) element.Attribute("line-height");
            }
            if (element.Attribute("text-align") != null)
            {
                characteristics.Text.HorizontalAlignment = ConvertCssToHorizontalAlignment(element.Attribute("text-align").Value);
            }
            if (element.Attribute("vertical-align") != null)
            {
                characteristics.Text.VerticalAlignment = ConvertCssToVerticalAlignment(element.Attribute("vertical-align").Value);
            }
        }
        /// <summary>
        /// Uses the same scheme as ExtractLineCharacteristics, but every attribute carries a
        /// "label-" prefix, so one detail element can carry label, value and line styling side by
        /// side; only font and text properties are set, and there is no background or border on
        /// this path.
        /// </summary>
        public static void ExtractLabelCharacteristics(XElement element, ref DetailCharacteristics characteristics)
        {
            if (element.Attribute("label-font-family") != null)
            {
                characteristics.Font.Family = new FontFamily(element.Attribute("label-font-family").Value);
            }
            if (element.Attribute("label-font-size") != null)
            {
                characteristics.Font.Size = (double)element.Attribute("label-font-size");
            }
            if (element.Attribute("label-font-style") != null)
            {
                characteristics.Font.Style = ConvertCssToFontStyle(element.Attribute("label-font-style").Value);
            }
            if (element.Attribute("label-font-weight") != null)
            {
                characteristics.Font.Weight = ConvertCssToFontWeight(element.Attribute("label-font-weight").Value);
            }

            if (element.Attribute("label-color") != null)
            {
                characteristics.Text.Color = ConvertCssToColor(element.Attribute("label-color").Value);
            }
            if (element.Attribute("label-text-background") != null)
            {
                characteristics.Text.Background = ConvertCssToColor(element.Attribute("label-text-background").Value);
            }
            if (element.Attribute("label-line-height") != null)
            {
                characteristics.Text.LineHeight = (double) element.Attribute("label-line-height");
            }
            if (element.Attribute("label-text-align") != null)
            {
                characteristics.Text.HorizontalAlignment = ConvertCssToHorizontalAlignment(element.Attribute("label-text-align").Value);
            }
            if (element.Attribute("label-vertical-align") != null)
            {
                characteristics.Text.VerticalAlignment = ConvertCssToVerticalAlignment(element.Attribute("label-vertical-align").Value);
            }
        }
        /// <summary>
        /// Mirrors the label extractor for the "value-" prefix; ExtractDetail reads both from the
        /// same element, so the two attribute sets must stay distinct.
        /// </summary>
        public static void ExtractValueCharacteristics(XElement element, ref DetailCharacteristics characteristics)
        {
            if (element.Attribute("value-font-family") != null)
            {
                characteristics.Font.Family = new FontFamily(element.Attribute("value-font-family").Value);
            }
            if (element.Attribute("value-font-size") != null)
            {
                characteristics.Font.Size = (double)element.Attribute("value-font-size");
            }
            if (element.Attribute("value-font-style") != null)
            {
                characteristics.Font.Style = ConvertCssToFontStyle(element.Attribute("value-font-style").Value);
            }
            if (element.Attribute("value-font-weight") != null)
            {
                characteristics.Font.Weight = ConvertCssToFontWeight(element.Attribute("value-font-weight").Value);
            }

            if (element.Attribute("value-color") != null)
            {
                characteristics.Text.Color = ConvertCssToColor(element.Attribute("value-color").Value);
            }
            if (element.Attribute("value-text-background") != null)
            {
                characteristics.Text.Background = ConvertCssToColor(element.Attribute("value-text-background").Value);
            }
            if (element.Attribute("value-line-height") != null)
            {
                characteristics.Text.LineHeight = (double)element.Attribute("value-line-height");
            }
            if (element.Attribute("value-text-align") != null)
            {
                characteristics.Text.HorizontalAlignment = ConvertCssToHorizontalAlignment(element.Attribute("value-text-align").Value);
            }
            if (element.Attribute("value-vertical-align") != null)
            {
                characteristics.Text.VerticalAlignment = ConvertCssToVerticalAlignment(element.Attribute("value-vertical-align").Value);
            }
        }
        /// <summary>
        /// Reads unprefixed font and text attributes; ExtractDetail applies it only to child
        /// elements, so unprefixed attributes on the detail element itself never style anything.
        /// </summary>
        public static void ExtractLineCharacteristics(XElement element, ref DetailCharacteristics characteristics)
        {
            if (element.Attribute("font-family") != null)
            {
                characteristics.Font.Family = new FontFamily(element.Attribute("font-family").Value);
            }
            if (element.Attribute("font-size") != null)
            {
                characteristics.Font.Size = (double)element.Attribute("font-size");
            }
            if (element.Attribute("font-style") != null)
            {
                characteristics.Font.Style = ConvertCssToFontStyle(element.Attribute("font-style").Value);
            }
            if (element.Attribute("font-weight") != null)
            {
                characteristics.Font.Weight = ConvertCssToFontWeight(element.Attribute("font-weight").Value);
            }

            if (element.Attribute("color") != null)
            {
                characteristics.Text.Color = ConvertCssToColor(element.Attribute("color").Value);
            }
            if (element.Attribute("text-background") != null)
            {
                characteristics.Text.Background = ConvertCssToColor(element.Attribute("text-background").Value);
            }
            if (element.Attribute("line-height") != null)
            {
                characteristics.Text.LineHeight = (double)element.Attribute("line-height");
            }
            if (element.Attribute("text-align") != null)
            {
                characteristics.Text.HorizontalAlignment = ConvertCssToHorizontalAlignment(element.Attribute("text-align").Value);
            }
            if (element.Attribute("vertical-align") != null)
            {
                characteristics.Text.VerticalAlignment = ConvertCssToVerticalAlignment(element.Attribute("vertical-align").Value);
            }
        }
        /// <summary>
        /// Each direct child element becomes a Line, whatever its name. Example: &lt;detail
        /// type="Hours" label="Open" value="2" label-color="#336699"&gt;&lt;line
        /// font-weight="bold"&gt;Daily&lt;/line&gt;&lt;/detail&gt; gives Type "hours", Label
        /// "Open", Value 2, a label text colour of 51,102,153 and one bold Line "Daily".
        /// </summary>
        public static Detail ExtractDetail(XElement element)
        {
            Detail detail = new Detail();

            if (element.Attribute("type") != null)
            {
                // Lowercased, so "Phone" and "PHONE" are both stored as "phone".
                detail.Type = element.Attribute("type").Value.ToLower();
            }
            if (element.Attribute("label") != null)
            {
                detail.Label = element.Attribute("label").Value;
            }
            if (element.Attribute("value") != null)
            {
                // Not guarded: "2.5" or "abc" throws FormatException and "99999999999" throws
                // OverflowException, so no Detail is returned.
                detail.Value = Convert.ToInt32(element.Attribute("value").Value);
            }

            // Label styling starts from the shared DetailFormat defaults, which must already be
            // set on DetailFormatRepository.Repository before any detail is parsed, and is then
            // overridden by the label- attributes.
            var labelCharacteristics = new DetailCharacteristics(DetailFormatRepository.Repository.DetailFormat.Label);
            ExtractLabelCharacteristics(element, ref labelCharacteristics);
            detail.LabelCharacteristics = labelCharacteristics;

            var valueCharacteristics = new DetailCharacteristics(DetailFormatRepository.Repository.DetailFormat.Value);
            ExtractValueCharacteristics(element, ref valueCharacteristics);
            detail.ValueCharacteristics = valueCharacteristics;

            detail.Lines = new List<Line>();
            foreach (var child in element.Elements())
            {
                var line = new Line();

                // XElement.Value concatenates all descendant text, so markup nested inside a line
                // is flattened into plain text.
                line.Content = child.Value;

                var lineCharacteristics = new DetailCharacteristics(DetailFormatRepository.Repository.DetailFormat.Line);
                ExtractLineCharacteristics(child, ref lineCharacteristics);
                line.Characteristics = lineCharacteristics;

                detail.Lines.Add(line);
            }

            return detail;
        }
        /// <summary>
        /// A child node's footer starts from its parent's footer, and only the attributes present
        /// override it; with no parent, the parameterless Footer supplies the defaults.
        /// </summary>
        public static Footer ExtractFooter(XElement element, IndexElement parent)
        {
            Footer footer = null;
            if (parent != null)
            {
                footer = new Footer(parent.Footer);
            }
            else
            {
                footer = new Footer();
            }
            
            if (element.Attribute("content") != null)
            {
                footer.Content = element.Attribute("content").Value;
            }
            if (element.Attribute("height") != null)
            {
                // Parsed outside any try, so a value such as "40px" throws to the caller.
                footer.Height = Convert.ToInt32(element.Attribute("height").Value);
            }
            if (element.Attribute("visibility") != null)
            {
                // Only the exact lowercase text "visible" shows the footer; "Visible", "hidden" or
                // any other value collapses it, while an absent attribute keeps the inherited
                // state.
                footer.Visibility = element.Attribute("visibility").Value == "visible" ? Visibility.Visible : Visibility.Collapsed;
            }

            // Unlike ExtractHeader, no new Characteristics is built here; the value read from
            // footer.Characteristics is edited and assigned back.
            var characteristics = footer.Characteristics;
            ExtractCharacteristics(element, ref characteristics);
            footer.Characteristics = characteristics;

            return footer;
        }
        /// <summary>
        /// Follows the same inheritance and parsing rules as ExtractFooter, including the
        /// case-sensitive "visible" test and the unguarded height conversion.
        /// </summary>
        public static Header ExtractHeader(XElement element, IndexElement parent)
        {
            Header header = null;
            if (parent != null)
            {
                header = new Header(parent.Header);
            }
            else
            {
                header = new Header();
            }

            if (element.Attribute("content") != null)
            {
                header.Content = element.Attribute("content").Value;
            }
            if (element.Attribute("height") != null)
            {
                header.Height = Convert.ToInt32(element.Attribute("height").Value);
            }
            if (element.Attribute("visibility") != null)
            {
                header.Visibility = element.Attribute("visibility").Value == "visible" ? Visibility.Visible : Visibility.Collapsed;
            }
            // The header's current characteristics are passed to the Characteristics constructor,
            // and the attributes edit that new value before it replaces the header's own.
            Characteristics characteristics = new Characteristics(header.Characteristics);
            ExtractCharacteristics(element, ref characteristics);
            header.Characteristics = characteristics;

            return header;
        }
        /// <summary>
        /// Parses "#RRGGBB" or "#RRGGBBAA" hex, and the first character is skipped without being
        /// checked. Example: "#336699" gives A=255, R=0x33=51, G=0x66=102, B=0x99=153, while
        /// "#33669980" also sets A to 0x80=128.
        /// </summary>
        public static Color ConvertCssToColor(string cssColor)
        {
            // Opaque red is returned when parsing fails, for example "#FFF" is too short for
            // Substring(3, 2) and "blue" is not hex.
            Color color = Color.FromArgb(0xFF, 0xFF, 0x00, 0x00);

            try
            {
                color = Color.FromArgb(0xFF,
                 Convert.ToByte(cssColor.Substring(1, 2), 16),
                 Convert.ToByte(cssColor.Substring(3, 2), 16),
                 Convert.ToByte(cssColor.Substring(5, 2), 16));
                // Any length above seven reads two alpha digits; a string of eight characters
                // makes Substring(7, 2) throw after the RGB value is already assigned, so the
                // colour keeps that RGB with alpha 255 rather than falling back to red.
                if (cssColor.Length > 7)
                {
                    color.A = Convert.ToByte(cssColor.Substring(7, 2), 16);
                }
            }
            catch (Exception e)
            {
                // The method returns normally whether or not analytics is enabled, so a bad colour
                // never stops the caller's parsing.
                if (Base.AnalyticsEnabled)
                {
                    var appCenterEventName = "ConvertCssToColor error";
                    var eventProperties = new Dictionary<string, string>
                    {
                        { "Exception Type", e.GetType().ToString() },
                        { "Message", e.Message },
                        { "Stack Trace", e.StackTrace }
                    };
                    // Adds the caller's frames, because e.StackTrace only covers the frames
                    // between the throw and this catch.
                    AddStackTrace(eventProperties);
                    Microsoft.AppCenter.Analytics.Analytics.TrackEvent(appCenterEventName, eventProperties);
                }
            }
            return color;
        }
        /// <summary>
        /// One to three space-separated numbers give a uniform radius from the first, so "4 8" is
        /// uniform 4; four or more pass the first four in order and ignore the rest. A failed parse
        /// such as "4px" returns radius 0 and is reported the same way as in ConvertCssToColor.
        /// </summary>
        public static CornerRadius ConvertCssToCornerRadius(string cssBorderRadius)
        {
            CornerRadius cornerRadius = new CornerRadius(0.0);
            string[] borderRadiusSegments = cssBorderRadius.Split(' ');

            try
            {
                if (borderRadiusSegments.Length < 4)
                {
                    cornerRadius = new CornerRadius(Convert.ToDouble(borderRadiusSegments[0]));
                }
                else
                {
                    cornerRadius = new CornerRadius(Convert.ToDouble(borderRadiusSegments[0]), Convert.ToDouble(borderRadiusSegments[1]), Convert.ToDouble(borderRadiusSegments[2]), Convert.ToDouble(borderRadiusSegments[3]));
                }
            }
            catch (Exception e)
            {
                if (Base.AnalyticsEnabled)
                {
                    var appCenterEventName = "ConvertCssToCornerRadius error";
                    var eventProperties = new Dictionary<string, string>
                    {
                        { "Exception Type", e.GetType().ToString() },
                        { "Message", e.Message },
                        { "Stack Trace", e.StackTrace }
                    };
                    AddStackTrace(eventProperties);
                    Microsoft.AppCenter.Analytics.Analytics.TrackEvent(appCenterEventName, eventProperties);
                }
            }

            return cornerRadius;
        }
        /// <summary>
        /// Each segment is parsed in order, and parsing stops at the first bad one while keeping
        /// what was already added, so "4 2 x" gives {4, 2} and "dashed" gives an empty collection.
        /// </summary>
        public static DoubleCollection ConvertCssStyleToDoubleCollection(string cssBorderStyle)
        {
            DoubleCollection borderStyle = new DoubleCollection();
            string[] borderStyleSegments = cssBorderStyle.Split(' ');

            try
            {
                for (int i = 0; i < borderStyleSegments.Length; i++)
                {
                    borderStyle.Add(Convert.ToDouble(borderStyleSegments[i]));
                }
            }
            catch (Exception e)
            {
                if (Base.AnalyticsEnabled)
                {
                    var appCenterEventName = "ConvertCssStyleToDoubleCollection error";
                    var eventProperties = new Dictionary<string, string>
                    {
                        { "Exception Type", e.GetType().ToString() },
                        { "Message", e.Message },
                        { "Stack Trace", e.StackTrace }
                    };
                    AddStackTrace(eventProperties);
                    Microsoft.AppCenter.Analytics.Analytics.TrackEvent(appCenterEventName, eventProperties);
                }
            }
            return borderStyle;
        }
        /// <summary>
        /// Same rules as the corner radius: fewer than four values gives a uniform thickness from
        /// the first one. Four values are in CSS order: top, right, bottom, left.
        /// </summary>
        public static Thickness ConvertCssToThickness(string cssBorderThickness)
        {
            // The parameterless Thickness is what comes back when parsing fails, for example with
            // "2px".
            Thickness thickness = new Thickness();
            string[] borderThicknessSegments = cssBorderThickness.Split(' ');

            try
            {
                if (borderThicknessSegments.Length < 4)
                {
                    thickness = new Thickness(Convert.ToDouble(borderThicknessSegments[0]));
                }
                else
                {
                    // Segments are passed as 3, 0, 1, 2, so "1 2 3 4" (top 1, right 2, bottom 3,
                    // left 4) calls Thickness(4, 1, 2, 3), with the left value first.
                    thickness = new Thickness(Convert.ToDouble(borderThicknessSegments[3]), Convert.ToDouble(borderThicknessSegments[0]), Convert.ToDouble(borderThicknessSegments[1]), Convert.ToDouble(borderThicknessSegments[2]));
                }
            }
            catch (Exception e)
            {
                if (Base.AnalyticsEnabled)
                {
                    var appCenterEventName = "ConvertCssToThickness error";
                    var eventProperties = new Dictionary<string, string>
                    {
                        { "Exception Type", e.GetType().ToString() },
                        { "Message", e.Message },
                        { "Stack Trace", e.StackTrace }
                    };
                    AddStackTrace(eventProperties);
                    Microsoft.AppCenter.Analytics.Analytics.TrackEvent(appCenterEventName, eventProperties);
                }
            }

            return thickness;
        }
        /// <summary>
        /// Matching is case-insensitive through ToUpper, and only "italic" changes the result, so
        /// "oblique" or an empty string give Normal.
        /// </summary>
        public static FontStyle ConvertCssToFontStyle(string cssFontStyle)
        {
            FontStyle fontStyle = FontStyles.Normal;
            if (cssFontStyle.ToUpper() == "NORMAL") 
            {
                fontStyle = FontStyles.Normal;
            }
            if (cssFontStyle.ToUpper() == "ITALIC")
            {
                fontStyle = FontStyles.Italic;
            }
            return fontStyle;
        }
        /// <summary>
        /// Keywords only: a numeric CSS weight such as "700" falls through to Normal, and "bolder"
        /// and "lighter" map to the fixed ExtraBold and Light rather than to values relative to an
        /// inherited weight.
        /// </summary>
        public static FontWeight ConvertCssToFontWeight(string cssFontWeight)
        {
            FontWeight fontWeight = FontWeights.Normal;
            if (cssFontWeight.ToUpper() == "NORMAL")
            {
                fontWeight = FontWeights.Normal;
            }
            if (cssFontWeight.ToUpper() == "BOLD")
            {
                fontWeight = FontWeights.Bold;
            }
            if (cssFontWeight.ToUpper() == "BOLDER")
            {
                fontWeight = FontWeights.ExtraBold;
            }
            if (cssFontWeight.ToUpper() == "LIGHTER")
            {
                fontWeight = FontWeights.Light;
            }
            return fontWeight;
        }
        /// <summary>
        /// Unknown text such as "start" keeps the default Left, and "justify" maps to Stretch.
        /// </summary>
        public static HorizontalAlignment ConvertCssToHorizontalAlignment(string cssHorizontalAlignment)
        {
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;
            if (cssHorizontalAlignment.ToUpper() == "LEFT")
            {
                horizontalAlignment = HorizontalAlignment.Left;
            }
            if (cssHorizontalAlignment.ToUpper() == "CENTER")
            {
                horizontalAlignment = HorizontalAlignment.Center;
            }
            if (cssHorizontalAlignment.ToUpper() == "RIGHT")
            {
                horizontalAlignment = HorizontalAlignment.Right;
            }
            if (cssHorizontalAlignment.ToUpper() == "JUSTIFY")
            {
                horizontalAlignment = HorizontalAlignment.Stretch;
            }
            return horizontalAlignment;
        }
        public static Stretch ConvertCssToStretch(string cssStretch)
        {
            Stretch stretch = Stretch.None;
            if (cssStretch.ToUpper() == "NORMAL")
            {
                stretch = Stretch.None;
            }
            if (cssStretch.ToUpper() == "STRETCH")
            {
                stretch = Stretch.UniformToFill;
            }
            return stretch;
        }
        /// <summary>
        /// Center comes from the CSS keyword "middle"; "center" itself is unknown and gives Top, as
        /// does any other value.
        /// </summary>
        public static VerticalAlignment ConvertCssToVerticalAlignment(string cssVerticalAlignment)
        {
            VerticalAlignment verticalAlignment = VerticalAlignment.Top;
            if (cssVerticalAlignment.ToUpper() == "TOP")
            {
                verticalAlignment = VerticalAlignment.Top;
            }
            if (cssVerticalAlignment.ToUpper() == "MIDDLE")
            {
                verticalAlignment = VerticalAlignment.Center;
            }
            if (cssVerticalAlignment.ToUpper() == "BOTTOM")
            {
                verticalAlignment = VerticalAlignment.Bottom;
            }
            return verticalAlignment;
        }
        /// <summary>
        /// Splits Environment.StackTrace on '\n' and adds each line after the first under the keys
        /// "1", "2" and so on; these numeric keys cannot clash with the three named keys the
        /// callers add first, so Dictionary.Add meets no duplicates.
        /// </summary>
        private static void AddStackTrace(Dictionary<string, string> eventProperties)
        {
            string[] stackTrace = Environment.StackTrace.Split('\n');
            for (int i = 1; i < stackTrace.Length; i++)
            {
                eventProperties.Add(i.ToString(), stackTrace[i]);
            }
        }
    }
}
