/*
 * Holds one favourites entry as display strings plus its creation time, and derives a bare amount
 * from the shown cost.
 */
using System;

namespace TelmeZo.Models
{
    /// <summary>
    /// An item in the favourites list.
    /// </summary>
    public class Favourite
    {
        public string ItemCode { get; set; }
        public string LeadItemCode { get; set; }
        public string Name { get; set; }
        public string Cost { get; set; }
        public string CustomColorName { get; set; }
        public string Fit { get; set; }
        public bool IsStyleWith { get; set; }
        public DateTime CreatedDateTime { get; set; }

        /// <summary>
        /// The cost without its currency symbol, e.g. "£20.00" gives "20.00".
        /// </summary>
        public string GetRawCost()
        {
            // A null or empty cost is returned unchanged.
            if (string.IsNullOrEmpty(Cost))
            {
                return Cost;
            }

            var start = 0;
            // Skips every leading non-digit, so "£ 20.00" starts at index 2; a cost with no digits
            // reaches the end and gives "".
            while (start < Cost.Length && !char.IsDigit(Cost[start]))
            {
                start++;
            }

            return Cost.Substring(start).Trim();
        }
    }
}
