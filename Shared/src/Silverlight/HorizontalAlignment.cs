/*
 * Four horizontal placements; the CSS converter maps "justify" to Stretch and unknown text to
 * Left.
 */
namespace Silverlight
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        Stretch,
    }
}
