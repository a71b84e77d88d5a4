using System;
using System.Linq;
using System.Text;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    public static class StringExtensions
    {
        /// <summary>
        /// Returns a string where all characters that are punctuation have been removed.
        /// </summary>
        public static string StripPunctuation(this string s)
        {
            var sb = new StringBuilder();
            // char.IsPunctuation covers Unicode punctuation only, so symbols such as + or $ stay.
            // A null string throws.
            foreach (char c in s.Where(c => !char.IsPunctuation(c)))
            {
                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks whether the string is a numerical string.
        /// </summary>
        public static bool IsNumeric(this string s) => decimal.TryParse(s, out _);

        /// <summary>
        /// Makes the first letter of the string a capital.
        /// </summary>
        public static string CapitalizeFirstLetter(this string s)
        {
            // ToUpper uses the current culture.
            if (string.IsNullOrEmpty(s)) return s;
            if (s.Length == 1) return s.ToUpper();
            return s.Remove(1).ToUpper() + s.Substring(1);
        }

        /// <summary>
        /// Replace only the first occurrence of a string in a string.
        /// </summary>
        public static string ReplaceFirst(this string s, string search, string replace)
        {
            // The comparison is ordinal. An empty search matches at index 0, so replace is
            // prepended.
            var startIndex = s.IndexOf(search, StringComparison.Ordinal);
            if (startIndex < 0)
                return s;
            return s.Substring(0, startIndex) + replace + s.Substring(startIndex + search.Length);
        }

        /// <summary>
        /// Transform enum to string representation by splitting capital letters with a space.
        /// </summary>
        public static string ToFormattedText<T>(this T value) where T : Enum
        {
            var text = value.ToString();
            var result = new StringBuilder();
            foreach (char c in text)
            {
                // Every capital gets a space, so consecutive capitals are split apart: HTMLError
                // becomes H T M L Error. Trim drops the space added before the first letter.
                if (char.IsUpper(c)) result.Append(' ');
                result.Append(c);
            }

            return result.ToString().Trim();
        }
    }
}
