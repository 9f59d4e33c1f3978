/*
 * Provides a shared Random that is created on first use and can be replaced, plus a string
 * comparer that sorts numeric strings before text. The comparer calls IsNumeric on both sides to
 * pick a case: two numbers compare by value, a number goes before text, and two texts compare
 * ignoring case.
 */
using System;
using System.Collections.Generic;

namespace TelmeZo.Helpers
{
    /// <summary>
    /// Helper class for anything related to Numeric types
    /// </summary>
    public class Numerics
    {
        private static Random rand;
        /// <summary>
        /// Shared random number generator, created on first use
        /// </summary>
        public static Random Rand
        {
            get
            {
                // The first read seeds a new instance from the current tick count cast to int.
                // Assigning the setter replaces the instance for every later read, and assigning
                // null makes the next read create a fresh one.
                if (rand == null)
                    rand = new Random((int)DateTime.Now.Ticks);

                return rand;
            }
            set
            {
                rand = value;
            }
        }
    }




    public class NumericStringComparer : IComparer<string>
    {
        public int Compare(string s1, string s2)
        {
            //special case - will appear first in ASC sort
            if (IsNumeric(s1) && IsNumeric(s2))
            {
                // Both values are parsed with the current culture and truncated to int. So "9"
                // sorts before "10", and "2.1" and "2.9" compare equal.
                int x = (int)Convert.ToDouble(s1);
                int y = (int)Convert.ToDouble(s2);
                if (x > y) return 1;
                if (x < y) return -1;
                if (x == y) return 0;
            }

            if (IsNumeric(s1) && !IsNumeric(s2))
                return -1;

            if (!IsNumeric(s1) && IsNumeric(s2))
                return 1;


            return string.Compare(s1, s2, true);
        }

        public static bool IsNumeric(object value)
        {
            try
            {
                // Any string that parses as a double counts as numeric, including forms such as
                // "1e3".
                var i = Convert.ToDouble(value.ToString());
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
