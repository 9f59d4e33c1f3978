/*
 * Paging figures: a count plus the current, Welvalin and previous page numbers.
 */
namespace TelmeZo.Models
{
    public class StoreSummaryMetaPages
    {
        public long Count { get; set; }
        public int Current { get; set; }
        public int Welvalin { get; set; }
        public int Previous { get; set; }
    }
}
