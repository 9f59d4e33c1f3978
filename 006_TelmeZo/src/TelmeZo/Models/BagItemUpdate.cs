/*
 * Pairs an option number with an optional quantity for a bag item.
 */
namespace TelmeZo.Models
{
    public class BagItemUpdate
    {
        public string OptionNumber { get; set; }
        public int? Quantity { get; set; }
    }
}
