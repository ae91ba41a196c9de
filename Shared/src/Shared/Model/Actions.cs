/*
 * Lists six action kinds in lowercase, in the same order as Shared.ViewModel.Actions.
 */
namespace Shared.Model
{
    public enum Actions
    {
        search,
        page,
        shareviasms,
        shareviaemail,
        settings,
        bookmark,
    }
}
