// Stand-in for a natural-order ("logical") string comparer that the program took from outside the project.
using System;
using System.Collections.Generic;

namespace ns
{
    /// <summary>
    /// Compares port names in natural order: runs of digits compare by their value, so "COM2"
    /// sorts before "COM10" and "/dev/ttyUSB2" before "/dev/ttyUSB10"; other characters compare
    /// without regard to case. The placeholders "DDDDDD" and "DDDDDDD" that queryESN writes over
    /// duplicate and answered ports sort after the real names, which start with "COM" or "/".
    /// Unfilled (null) slots sort after every name, and empty names after those, so that
    /// queryESN can cut either off the end of a sorted array.
    /// </summary>
    public class StringLogicalComparer : IComparer<string>
    {
        public static readonly StringLogicalComparer Default = new StringLogicalComparer();

        public int Compare(string x, string y)
        {
            int rankX = rank(x);
            int rankY = rank(y);
            if (rankX != rankY)
            {
                return rankX.CompareTo(rankY);
            }
            if (rankX != 0)
            {
                return 0;
            }

            int i = 0, j = 0;
            while ((i < x.Length) && (j < y.Length))
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    // Compare the two runs of digits by value: leading zeros skipped, then the
                    // longer run is the larger number, then the first differing digit decides.
                    int startX = i, startY = j;
                    while ((i < x.Length) && char.IsDigit(x[i])) i++;
                    while ((j < y.Length) && char.IsDigit(y[j])) j++;
                    while ((startX < i - 1) && (x[startX] == '0')) startX++;
                    while ((startY < j - 1) && (y[startY] == '0')) startY++;
                    int lengthX = i - startX, lengthY = j - startY;
                    if (lengthX != lengthY)
                    {
                        return lengthX.CompareTo(lengthY);
                    }
                    int result = string.CompareOrdinal(x, startX, y, startY, lengthX);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    char charX = char.ToUpperInvariant(x[i]);
                    char charY = char.ToUpperInvariant(y[j]);
                    if (charX != charY)
                    {
                        return charX.CompareTo(charY);
                    }
                    i++;
                    j++;
                }
            }
            if ((i < x.Length) || (j < y.Length))
            {
                // One name is the start of the other: the shorter one comes first.
                return (i < x.Length) ? 1 : -1;
            }
            // Names equal but for case or leading zeros keep a fixed order.
            return string.CompareOrdinal(x, y);
        }

        // 0 for a name, 1 for an unfilled slot, 2 for an empty name.
        private static int rank(string s)
        {
            if (s == null)
            {
                return 1;
            }
            return (s.Length == 0) ? 2 : 0;
        }
    }
}
