/*
 * Background settings that default to a fully transparent color (alpha 0), opacity 1 and an empty
 * image path.
 */
using Silverlight;

namespace Shared.Model
{
    public class Wallpaper
    {
        #region Properties
        public Color Color { get; set; }
        public double Opacity { get; set; }
        public string Image { get; set; }
        #endregion

        #region Constructors
        public Wallpaper()
        {
            this.Color = Color.FromArgb(0, 0, 0, 0);
            this.Opacity = 1;
            this.Image = "";
        }
        #endregion
    }
}
