/*
 * Holds one index entry's id, label, menu name, header, footer and style; the constructor leaves
 * all of them unset.
 */
namespace Shared.Model
{
    public class IndexElement
    {
        public string Id { get; set; }

        public string Label { get; set; }

        public string Menu { get; set; }

        public Header Header { get; set; }

        public Footer Footer { get; set; }

        public Characteristics Characteristics { get; set; }

        public IndexElement()
        {
        }
    }
}
