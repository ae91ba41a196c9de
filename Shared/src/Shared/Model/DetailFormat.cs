/*
 * Holds the label, value and line styles of a detail; the constructor leaves all three null.
 */
namespace Shared.Model
{
    public class DetailFormat
    {
        public DetailCharacteristics Label { get; set; }

        public DetailCharacteristics Value { get; set; }

        public DetailCharacteristics Line { get; set; }

        public DetailFormat()
        {
        }
    }
}
