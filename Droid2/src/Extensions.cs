/*
 * String helpers for checking and trimming text. They test whether a string parses as an Int32,
 * test whether every given character occurs, keep only ASCII letters, digits, '+' and '-', and cut
 * a string down to its last characters.
 */
namespace Droid2
{
    using System;
    using System.Linq;
    using System.Text;

    public static class Extensions
    {
        public static bool IsInt(this string str)
        {
            return Int32.TryParse(str, out Int32 _);
        }
        
        public static bool ContainsAll(this string str, char[] matchAll)
        {
            // An empty matchAll array yields true, since All holds over no elements.
            return matchAll.All(matchChar => str.IndexOf(matchChar) >= 0);
        }

        public static string PriorityBarcodeFilter(this string str)
        {
            StringBuilder textBuilder = new StringBuilder();

            foreach (char matchChar in str)
            {
                // For example, "ab-1 c/" becomes "ab-1c"; accented and other non-ASCII letters are
                // dropped as well.
                if (matchChar >= 'A' && matchChar <= 'Z' ||
                    matchChar >= 'a' && matchChar <= 'z' ||
                    matchChar >= '0' && matchChar <= '9' ||
                    matchChar == '+' || matchChar == '-')
                {
                    textBuilder.Append(matchChar);
                }
            }

            return textBuilder.ToString();
        }

        public static string Last(this string str, int len)
        {
            int length = str.Length;

            // Last("12345", 3) gives "345"; a string no longer than len comes back whole.
            return length <= len
                ? str
                : str.Substring(length - len, len);
        }
    }
}
