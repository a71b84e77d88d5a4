/*
 * Orders strings so that digit runs compare by numeric value rather than character by character,
 * placing "a2" before "a10". Compare walks both strings with separate indices. Where both current
 * characters are digits, CompareInteger compares the whole runs, first by length and then digit by
 * digit. Other characters compare one at a time.
 */
using System.Collections.Generic;

namespace BellaTro.Explore.API.Helpers
{
    internal sealed class NaturalStringComparer : IComparer<string>
    {
        /// <summary>
        /// An instance of this comparer.
        /// </summary>
        public static NaturalStringComparer Instance { get; } = new NaturalStringComparer();

        /// <summary>
        /// Implements <see cref="IComparer{String}.Compare(String, String)"/>.
        /// </summary>
        /// <param name="x">A string to compare.</param>
        /// <param name="y">A string to compare.</param>
        public int Compare(string x, string y)
        {
            if (x is null)//if x ir Null and y is not null => x<y => -1
            {
                if (y is null)
                    return 0;
                return -1;
            }
            if (y is null)//if y is null => x > y => 1
                return 1;

            int ix = 0;
            int iy = 0;
            while (true)
            {
                // When x runs out first it is a prefix of y and sorts before it.
                if (ix >= x.Length)
                {
                    if (iy < y.Length)
                        return -1;
                    return 0;
                }
                if (iy >= y.Length)
                    return 1;

                var cx = x[ix];//Char from x
                var cy = y[iy];//Char from y

                var result = 0;
                if (char.IsDigit(cx) && char.IsDigit(cy))
                {
                    // CompareInteger has already moved both indices past equal digit runs, so
                    // continue skips the increments below that would otherwise skip a character.
                    result = CompareInteger(x, y, ref ix, ref iy);
                    if (result == 0)
                        continue;
                }
                else
                {
                    // Ordinal char comparison, so it is case-sensitive and 'B' sorts before 'a'.
                    result = cx.CompareTo(y[iy]);
                }

                if (result != 0)
                {
                    return result;
                }

                ix++;
                iy++;
            }
        }
        static int CompareInteger(string x, string y, ref int ix, ref int iy)
        {
            var lx = GetNumLength(x, ix);
            var ly = GetNumLength(y, iy);

            // A longer run is a larger number: for "a9" vs "a10" the lengths are 1 and 2, so the
            // result is -1.
            if (lx != ly)
            {
                return lx.CompareTo(ly);
            }

            // With equal lengths, comparing digits left to right matches numeric order, so "25" vs
            // "31" is decided at the first digit.
            for (int i = 0; i < lx; i++)
            {
                var result = x[ix++].CompareTo(y[iy++]);
                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }

        static int GetNumLength(string x, int i)
        {
            var result = 0;

            // Counts consecutive digits starting at i and stops at the first non-digit or at the
            // end of the string.
            while (i < x.Length && char.IsDigit(x[i++]))
            {
                result += 1;
            }

            return result;
        }
    }
}
