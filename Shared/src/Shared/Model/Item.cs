/*
 * Wraps one string whose Text is fixed at construction, since the setter is private.
 */
namespace Shared.Model
{
    public class Item
    {
        public Item(string value)
        {
            Text = value;
        }

        private string text;
        public string Text
        {
            get { return text; }
            private set { text = value; }
        }
    }
}
