/*
 * Groups the background, font, text and border styles of one element. One constructor builds
 * default parts and the other deep-copies another instance.
 */
using Silverlight;

namespace Shared.Model
{
    public class Characteristics
    {
        public BackgroundCharacteristics Background { get; set; }

        public FontCharacteristics Font { get; set; }
        
        public TextCharacteristics Text { get; set; }
        
        public BorderCharacteristics Border { get; set; }

        public Characteristics()
        {
            this.Background = new BackgroundCharacteristics();
            this.Font = new FontCharacteristics();
            this.Text = new TextCharacteristics();
            this.Border = new BorderCharacteristics();
        }

        /// <summary>
        /// Copies each part through that part's own copy constructor, so later edits to the copy's
        /// parts leave the source's parts unchanged; a null argument throws NullReferenceException.
        /// </summary>
        public Characteristics(Characteristics characteristics)
        {
            this.Background = new BackgroundCharacteristics(characteristics.Background);
            this.Font = new FontCharacteristics(characteristics.Font);
            this.Text = new TextCharacteristics(characteristics.Text);
            this.Border = new BorderCharacteristics(characteristics.Border);
        }
    }
}
