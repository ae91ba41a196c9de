/*
 * Two font styles, the same pair that ConvertCssToFontStyle recognizes.
 */
namespace Silverlight
{
    public enum FontStyleType
    {
        Normal,
        Italic,
    }
}
