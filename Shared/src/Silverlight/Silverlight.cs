/*
 * Supplies plain data types that mirror Silverlight colors, corner radii, margins, number lists
 * and font settings, so shared code can describe visuals without the UI framework. The structs
 * only hold settable values. FontStyles and FontWeights build one value per named style or weight
 * in their static constructors. FontFamily falls back to a default family name when none is given.
 */
using System;
using System.Collections.Generic;

namespace Silverlight {
	/// <summary>
	/// Channels are stored as four separate bytes with no packing.
	/// </summary>
	public struct Color {
		public Byte A { get; set; }
		public Byte B { get; set; }
		public Byte G { get; set; }
		public Byte R { get; set; }

		/// <summary>
		/// Arguments come in alpha, red, green, blue order. For example, FromArgb(255, 0, 128, 0)
		/// gives A=255, R=0, G=128, B=0.
		/// </summary>
		public static Silverlight.Color FromArgb(Byte a, Byte r, Byte g, Byte b)
		{
            return new Silverlight.Color {A = a, R = r, G = g, B = b};
		}
	}

	public struct CornerRadius {
		public Double TopLeft { get; set; }
		public Double TopRight { get; set; }
		public Double BottomRight { get; set; }
		public Double BottomLeft { get; set; }

		public CornerRadius(double uniformRadius) {
			// Assigning a fresh default struct first marks every backing field as set, which the
			// constructor needs before it can call the property setters.
			this = new Silverlight.CornerRadius();
			TopLeft = uniformRadius;
			TopRight = uniformRadius;
			BottomRight = uniformRadius;
			BottomLeft = uniformRadius;
		}

		/// <summary>
		/// Values run clockwise from the top-left, so CornerRadius(4, 4, 0, 0) rounds only the two
		/// top corners.
		/// </summary>
		public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft) {
			this = new Silverlight.CornerRadius();
			TopLeft = topLeft;
			TopRight = topRight;
			BottomRight = bottomRight;
			BottomLeft = bottomLeft;
		}
	}

	/// <summary>
	/// Behaves exactly as List&lt;double&gt;, adding only a distinct type name.
	/// </summary>
	public sealed class DoubleCollection : List<double>
	{
		public DoubleCollection()
		{
		}
	}

    public static class FontStyles
    {
        public static FontStyle Italic { get; private set; }
        public static FontStyle Normal { get; private set; }

        /// <summary>
        /// Runs once, before the first access to either property. The private setters stop outside
        /// code from replacing these values.
        /// </summary>
        static FontStyles()
        {
            Italic = new FontStyle(FontStyleType.Italic);
            Normal = new FontStyle(FontStyleType.Normal);
        }
    }

    public struct FontStyle
    {
        public FontStyleType Style { get; set; }
        
        public FontStyle(FontStyleType style) {
            this = new Silverlight.FontStyle();
            Style = style;
        }
    }

    public static class FontWeights
    {
        public static FontWeight Black { get; private set; }
        public static FontWeight Bold { get; private set; }
        public static FontWeight ExtraBlack { get; private set; }
        public static FontWeight ExtraBold { get; private set; }
        public static FontWeight ExtraLight { get; private set; }
        public static FontWeight Light { get; private set; }
        public static FontWeight Medium { get; private set; }
        public static FontWeight Normal { get; private set; }
        public static FontWeight SemiBold { get; private set; }
        public static FontWeight SemiLight { get; private set; }
        public static FontWeight Thin { get; private set; }

        /// <summary>
        /// Each named weight wraps the matching FontWeightType value. Because FontWeight is a
        /// struct, every read returns a copy.
        /// </summary>
        static FontWeights()
        {
            Black = new FontWeight(FontWeightType.Black);
            Bold = new FontWeight(FontWeightType.Bold);
            ExtraBlack = new FontWeight(FontWeightType.ExtraBlack);
            ExtraBold = new FontWeight(FontWeightType.ExtraBold);
            ExtraLight = new FontWeight(FontWeightType.ExtraLight);
            Light = new FontWeight(FontWeightType.Light);
            Medium = new FontWeight(FontWeightType.Medium);
            Normal = new FontWeight(FontWeightType.Normal);
            SemiBold = new FontWeight(FontWeightType.SemiBold);
            SemiLight = new FontWeight(FontWeightType.SemiLight);
            Thin = new FontWeight(FontWeightType.Thin);
        }
    }

    public struct FontWeight
    {
        public FontWeightType Weight { get; set; }

        public FontWeight(FontWeightType weight)
        {
            this = new FontWeight();
            Weight = weight;
        }
    }

    public class FontFamily
    {
        public string Source;
        
        public FontFamily()
        {
            // Default family used when no name is passed. The other constructor runs this first
            // and then overwrites it, so FontFamily(null) leaves Source null.
            Source = "Portable User Interface";
        }
        
        public FontFamily(string familyName)
            : this()
        {
            Source = familyName;
        }
    }

	public struct Thickness {
		public Double Left { get; set; }
		public Double Top { get; set; }
		public Double Right { get; set; }
		public Double Bottom { get; set; }

		public Thickness(double uniformThickness) {
			this = new Silverlight.Thickness();
			Left = uniformThickness;
			Top = uniformThickness;
			Right = uniformThickness;
			Bottom = uniformThickness;
		}

		/// <summary>
		/// Arguments go left, top, right, bottom, unlike the corner order above. For example,
		/// Thickness(10, 0, 10, 0) pads only the two sides.
		/// </summary>
		public Thickness(double left, double top, double right, double bottom) {
			this = new Silverlight.Thickness();
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}

}
