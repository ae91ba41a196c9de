/*
 * Holds footer display settings; a new footer defaults to empty content, height 30 and collapsed
 * visibility.
 */
using Silverlight;

namespace Shared.Model
{
    public class Footer
    {
        #region Properties
        public string Content { get; set; }
        public int Height { get; set; }
        public Visibility Visibility { get; set; }
        public Characteristics Characteristics { get; set; }
        #endregion

        #region Constructors
        public Footer()
        {
            this.Content = "";
            this.Height = 30;
            this.Visibility = Visibility.Collapsed;
            this.Characteristics = new Characteristics();
        }

        /// <summary>
        /// Copies the scalar settings and gives the copy its own Characteristics object built from
        /// the source's rather than sharing its reference; a null footer throws
        /// NullReferenceException.
        /// </summary>
        public Footer(Footer footer)
        {
            this.Content = footer.Content;
            this.Height = footer.Height;
            this.Visibility = footer.Visibility;
            this.Characteristics = new Characteristics(footer.Characteristics);
        }
        #endregion
    }
}
