/*
 * Holds search styling; the constructor makes Characteristics start non-null on each new instance.
 */
namespace Shared.Model
{
    public class Search
    {
        #region Variables
        public Characteristics Characteristics { get; set; }
        #endregion

        #region Constructors
        public Search()
        {
            this.Characteristics = new Characteristics();
        }
        #endregion
    }
}
