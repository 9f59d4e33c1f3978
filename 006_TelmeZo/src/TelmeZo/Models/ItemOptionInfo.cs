using System.Collections.Generic;
using System.Linq;

namespace TelmeZo.Models
{
    /// <summary>
    /// The sizes of an item, with the one the user picked.
    /// </summary>
    public class ItemOptionInfo
    {
        public string ItemNumber { get; set; }
        public string StyleName { get; set; }
        public string SubStyleText { get; set; }
        public List<ItemInfoOption> Options { get; set; } = new List<ItemInfoOption>();
        public ItemInfoOption SelectedOption { get; set; }
        public bool IsComingSoon { get; set; }
        public bool IsComingSoonEnabled { get; set; }

        /// <summary>
        /// Picks the size at this row of Options; a row past the end picks none.
        /// </summary>
        public void SetSelectedOption(int index)
        {
            SelectedOption = Options?.ElementAtOrDefault(index);
        }
    }
}
