/*
 * Holds ad settings; a new instance starts disabled, with no ad unit id and its position set to
 * footer.
 */
using Silverlight;

namespace Shared.Model
{
    public class Ads
    {
        public bool Enabled { get; set; }

        public string AdUnitId { get; set; }

        public string AdPosition { get; set; }

        public Ads()
        {
            this.Enabled = false;
            this.AdUnitId = "";
            this.AdPosition = "footer";
        }
    }
}
