/*
 * Holds analytics settings; a new instance starts disabled with an empty key.
 */
using Silverlight;

namespace Shared.Model
{
    public class Analytics
    {
        public bool Enabled { get; set; }

        public string Key { get; set; }

        public Analytics()
        {
            this.Enabled = false;
            this.Key = "";
        }
    }
}
