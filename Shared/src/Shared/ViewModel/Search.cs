/*
 * Holds one shared style object for the search screen, built from the characteristics of the node
 * with id "search".
 */
namespace Shared.ViewModel
{
    public class Search
    {
        private static readonly Search _search = new Search();

        private Search()
        {
            Characteristics = new Characteristics("search", CharacteristicsType.Node);
        }

        public static Search Srch
        {
            get
            {
                return _search;
            }
        }

        public Characteristics Characteristics
        {
            get; set;
        }
    }
}
