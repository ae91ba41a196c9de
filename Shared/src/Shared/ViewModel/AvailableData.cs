/*
 * Enumerates four availability cases, covering every combination of offers and events being
 * present.
 */
namespace Shared.ViewModel
{
    public enum AvailableData
    {
        BusinessListingOnly,
        OffersNoEvents,
        NoOffersEvents,
        OffersEvents,
    }
}
