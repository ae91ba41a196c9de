/*
 * Eleven named font weights, listed alphabetically rather than by heaviness, so their numeric
 * order says nothing about weight.
 */
namespace Silverlight
{
    public enum FontWeightType
    {
        Black,
        Bold,
        ExtraBlack,
        ExtraBold,
        ExtraLight,
        Light,
        Medium,
        Normal,
        SemiBold,
        SemiLight,
        Thin,
    }
}
