/*
 * Paging metadata wrapper holding the pages block.
 */
namespace TelmeZo.Models
{
    public class StoreSummaryMeta
    {
        public StoreSummaryMetaPages Pages { get; set; }
    }
}
