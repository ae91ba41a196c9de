/*
 * Four vertical placements; the CSS converter maps "middle" to Center and never yields Stretch.
 */
namespace Silverlight
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Stretch,
    }
}
