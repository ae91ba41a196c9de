/*
 * The same six actions as Shared.Model.Actions in the same order, so casting between the two enums
 * maps each member to its namesake.
 */
namespace Shared.ViewModel
{
    public enum Actions
    {
        Search,
        Page,
        ShareViaSMS,
        ShareViaEmail,
        Settings,
        Bookmark,
    }
}
