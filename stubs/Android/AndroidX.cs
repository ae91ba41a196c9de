// Stand-in for AndroidX.Core.Text.HtmlCompat: HTML turned into styled text (its plain text; block
// elements and <br> end lines, entities are decoded).
using System.Net;
using System.Text.RegularExpressions;

namespace AndroidX.Core.Text
{
    public static class HtmlCompat
    {
        public const int FromHtmlModeLegacy = 0;

        public static Android.Text.ISpanned FromHtml(string source, int flags)
        {
            string text = Regex.Replace(source ?? "", @"<\s*br\s*/?>|</\s*(p|div|h[1-6]|li)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return new Android.Text.SpannableString(WebUtility.HtmlDecode(text).Trim('\n'));
        }
    }
}
