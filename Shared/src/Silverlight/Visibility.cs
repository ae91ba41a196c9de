/*
 * Two states; header and footer parsing yields Visible only for the exact text "visible".
 */
namespace Silverlight
{
    public enum Visibility
    {
        Visible,
        Collapsed,
    }
}
