// Stand-in for Android.Graphics and Android.Graphics.Drawables: colours, bitmaps that know their
// real size (read from the PNG header; nothing is drawn), typefaces and the drawables the app sets.
using System;

namespace Android.Graphics
{
    public struct Color
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public static Color Red { get { return new Color(255, 0, 0, 255); } }
        public static Color Transparent { get { return new Color(0, 0, 0, 0); } }

        public int ToArgb()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public static implicit operator int(Color color)
        {
            return color.ToArgb();
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public class Bitmap : Java.Lang.Object
    {
        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }

        private Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
        public int ErasedTo { get; private set; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            return new Bitmap(width, height);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0)
                throw new ArgumentException("width and height must be > 0");
            return new Bitmap(dstWidth, dstHeight) { ErasedTo = src.ErasedTo };
        }

        /// <summary>
        /// Only the colour is recorded, in ErasedTo; Android fills every pixel with it.
        /// </summary>
        public void EraseColor(int color)
        {
            ErasedTo = color;
        }

        /// <summary>
        /// Only PNG bytes yield a bitmap, and only their header is read. Android also decodes JPEG,
        /// GIF, WebP and other formats, which give null here.
        /// </summary>
        internal static Bitmap FromPng(byte[] data, int offset, int length)
        {
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (data == null || length < 24 || offset < 0 || offset + length > data.Length)
                return null;
            for (int i = 0; i < signature.Length; i++)
                if (data[offset + i] != signature[i])
                    return null;
            // The IHDR chunk comes first: width and height are big-endian at bytes 16 and 20.
            int width = (data[offset + 16] << 24) | (data[offset + 17] << 16) | (data[offset + 18] << 8) | data[offset + 19];
            int height = (data[offset + 20] << 24) | (data[offset + 21] << 16) | (data[offset + 22] << 8) | data[offset + 23];
            if (width <= 0 || height <= 0)
                return null;
            return new Bitmap(width, height);
        }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Null for bytes that are no PNG image, as Android gives for bytes it can't decode.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return Bitmap.FromPng(data, offset, length);
        }
    }

    [Flags]
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface Default { get; } = new Typeface();
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public int Alpha { get; private set; } = 255;

        public virtual void SetAlpha(int alpha)
        {
            Alpha = alpha;
        }
    }

    public class BitmapDrawable : Drawable
    {
        /// <summary>
        /// res is ignored in this stub; Android uses it to set the drawable's target density.
        /// </summary>
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public int Color { get; private set; }
        public int StrokeWidth { get; private set; }
        public Color StrokeColor { get; private set; }
        public float CornerRadius { get; private set; }

        public void SetColor(int argb)
        {
            Color = argb;
        }

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }

        public void SetCornerRadius(float radius)
        {
            CornerRadius = radius;
        }
    }
}
