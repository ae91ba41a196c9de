/*
 * Holds one splash frame: its source and how long it is shown.
 */
namespace Shared.Model
{
    public class Frame
    {
        public string Src { get; set; }

        public int DisplayTime { get; set; }

        public Frame()
        {
        }
    }
}
