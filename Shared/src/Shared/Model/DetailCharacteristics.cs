/*
 * Pairs font and text styles for a detail label, value or line. An instance is built either with
 * default parts or as a copy of another instance, using each part's copy constructor.
 */
namespace Shared.Model
{
    public class DetailCharacteristics
    {
        public FontCharacteristics Font { get; set; }

        public TextCharacteristics Text { get; set; }

        public DetailCharacteristics()
        {
            this.Font = new FontCharacteristics();
            this.Text = new TextCharacteristics();
        }

        public DetailCharacteristics(DetailCharacteristics characteristics)
        {
            this.Font = new FontCharacteristics(characteristics.Font);
            this.Text = new TextCharacteristics(characteristics.Text);
        }
    }
}
