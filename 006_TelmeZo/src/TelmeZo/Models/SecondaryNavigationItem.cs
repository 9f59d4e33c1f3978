/*
 * A secondary navigation entry whose text setter removes one leading marker character.
 */
using System;

namespace TelmeZo.Models
{
    public class SecondaryNavigationItem
    {
        public string ImageUrl { get; set; }

        public bool IsNewIn { get; set; }

        private string text;
        public string Text
        {
            get
            {
                return text;
            }
            // Removes only one leading "$" or ".", so "$Sale" gives "Sale" and "..New" gives
            // ".New". The value must be non-null because StartsWith is called on it.
            set
            {
                if (value.StartsWith("$", StringComparison.Ordinal) || value.StartsWith(".", StringComparison.Ordinal))
                {
                    text = value.Substring(1);
                }
                else
                {
                    text = value;
                }
            }
        }
    }
}
