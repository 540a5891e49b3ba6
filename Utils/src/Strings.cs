using System;

namespace Utils
{
    /// <summary>
    /// Null-safe string helpers, callable as extensions or as Strings.X(...).
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Like string.Compare, where null sorts before any text and equals only null.
        /// </summary>
        public static int Compare(this string a, string b, StringComparison comparison)
        {
            return string.Compare(a, b, comparison);
        }

        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        public static bool IsNotNullOrEmpty(this string s)
        {
            return !string.IsNullOrEmpty(s);
        }

        public static bool IsNullOrWhiteSpace(this string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        public static bool IsNotNullOrWhiteSpace(this string s)
        {
            return !string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// Removes every occurrence of c, so "1 Main  St" packed on ' ' is "1MainSt".
        /// </summary>
        public static string Pack(this string s, char c)
        {
            return (s ?? "").Replace(c.ToString(), "");
        }

        /// <summary>
        /// The text between the first start and the next end after it: "Acme (1234)" between "("
        /// and ")" is "1234". Empty when either is missing.
        /// </summary>
        public static string Between(this string s, string start, string end, StringComparison comparison)
        {
            s = s ?? "";
            var From = s.IndexOf(start, comparison);
            if (From < 0)
            {
                return "";
            }
            From += start.Length;
            var To = s.IndexOf(end, From, comparison);
            return To < 0 ? "" : s.Substring(From, To - From);
        }
    }
}
