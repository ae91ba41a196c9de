/*
 * Holds header display settings; a new header defaults to empty content, height 0 and collapsed
 * visibility.
 */
using Silverlight;

namespace Shared.Model
{
    public class Header
    {
        #region Properties
        public string Content { get; set; }
        public int Height { get; set; }
        public Visibility Visibility { get; set; }
        public Characteristics Characteristics { get; set; }
        #endregion

        #region Constructors
        public Header()
        {
            this.Content = "";
            this.Height = 0;
            this.Visibility = Visibility.Collapsed;
            this.Characteristics = new Characteristics();
        }

        /// <summary>
        /// Copies the scalar settings and gives the copy its own Characteristics object built from
        /// the source's rather than sharing its reference; a null header throws
        /// NullReferenceException.
        /// </summary>
        public Header(Header header)
        {
            this.Content = header.Content;
            this.Height = header.Height;
            this.Visibility = header.Visibility;
            this.Characteristics = new Characteristics(header.Characteristics);
        }
        #endregion
    }
}
