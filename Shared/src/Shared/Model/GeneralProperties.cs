/*
 * Defines the style value classes shared by the model: background, border, font, text and
 * coach-mark settings. Each style class except the coach-mark one has a default constructor and a
 * copy constructor. The composite style classes call these to build independent copies.
 */
using Silverlight;

namespace Shared.Model
{
    public class BackgroundCharacteristics
    {
        public Color Color { get; set; }

        public double Opacity { get; set; }

        public string Image { get; set; }

        public HorizontalAlignment Position { get; set; }

        public Stretch Stretch { get; set; }

        /// <summary>
        /// Defaults to opaque black (alpha 255) at full opacity, with no image, left aligned and
        /// not stretched.
        /// </summary>
        public BackgroundCharacteristics()
        {
            this.Color = Color.FromArgb(255, 0, 0, 0);
            this.Opacity = 1.0;
            this.Image = "";
            this.Position = HorizontalAlignment.Left;
            this.Stretch = Stretch.None;
        }

        /// <summary>
        /// Copies each value from bc; a null bc throws NullReferenceException.
        /// </summary>
        public BackgroundCharacteristics(BackgroundCharacteristics bc)
        {
            this.Color = bc.Color;
            this.Opacity = bc.Opacity;
            this.Image = bc.Image;
            this.Position = bc.Position;
            this.Stretch = bc.Stretch;
        }
    }

    public class BorderCharacteristics
    {
        public Color Color { get; set; }

        public DoubleCollection Style { get; set; }

        public CornerRadius Radius { get; set; }

        public Thickness Thickness { get; set; }

        /// <summary>
        /// Defaults to an opaque black border with no dash style, zero corner radius and zero
        /// thickness.
        /// </summary>
        public BorderCharacteristics()
        {
            this.Color = Color.FromArgb(255, 0, 0, 0);
            this.Style = null;
            this.Radius = new CornerRadius(0.0);
            this.Thickness = new Thickness(0.0);
        }

        public BorderCharacteristics(BorderCharacteristics bc)
        {
            this.Color = bc.Color;
            this.Style = bc.Style;
            // Radius and Thickness are rebuilt from their four components in the order each
            // constructor takes them: corners clockwise from top left, and sides as left, top,
            // right, bottom.
            this.Radius = new CornerRadius(bc.Radius.TopLeft, bc.Radius.TopRight, bc.Radius.BottomRight, bc.Radius.BottomLeft);
            this.Thickness = new Thickness(bc.Thickness.Left, bc.Thickness.Top, bc.Thickness.Right, bc.Thickness.Bottom);
        }
    }

    public class FontCharacteristics
    {
        public FontFamily Family { get; set; }

        public double Size { get; set; }

        public FontStyle Style { get; set; }

        public FontWeight Weight { get; set; }

        public FontCharacteristics()
        {
            // The default font is the named family at size 20, with normal style and weight.
            this.Family = new FontFamily("Portable User Interface");
            this.Size = 20.0;
            this.Style = FontStyles.Normal;
            this.Weight = FontWeights.Normal;
        }

        public FontCharacteristics(FontCharacteristics fc)
        {
            // A new FontFamily is built from the source name instead of reusing fc's object; a
            // null Family throws NullReferenceException.
            this.Family = new FontFamily(fc.Family.Source);
            this.Size = fc.Size;
            this.Style = fc.Style;
            this.Weight = fc.Weight;
        }
    }

    public class TextCharacteristics
    {
        public Color Color { get; set; }

        public Color Background { get; set; }

        public double LineHeight { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>
        /// Defaults to opaque white text (alpha 255), line height 20, left aligned and vertically
        /// centered. Background is not set, so it keeps its type's default value.
        /// </summary>
        public TextCharacteristics()
        {
            this.Color = Color.FromArgb(255, 255, 255, 255);
            this.LineHeight = 20.0;
            this.HorizontalAlignment = HorizontalAlignment.Left;
            this.VerticalAlignment = VerticalAlignment.Center;
        }

        public TextCharacteristics(TextCharacteristics tc)
        {
            this.Color = tc.Color;
            this.Background = tc.Background;
            this.LineHeight = tc.LineHeight;
            this.HorizontalAlignment = tc.HorizontalAlignment;
            this.VerticalAlignment = tc.VerticalAlignment;
        }
    }

    public class CoachMarks
    {
        public Color Color { get; set; }

        public double Opacity { get; set; }

        public string Image { get; set; }

        public CoachMarks()
        {
            // Alpha 0 makes the default coach-mark color fully transparent.
            this.Color = Color.FromArgb(0, 0, 0, 0);
            this.Opacity = 1.0;
            this.Image = "";
        }
    }
}
