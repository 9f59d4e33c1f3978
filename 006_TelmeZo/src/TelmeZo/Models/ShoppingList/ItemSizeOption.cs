/*
 * One size choice for a shopping-list item: the option number, the size text, and the price both
 * as a number and as display text.
 */
namespace TelmeZo.Models.ShoppingList
{
    public class ItemSizeOption
    {
        public ItemSizeOption()
        {
        }

        public string FormattedPrice { get; set; }
        public string OptionNo { get; set; }
        public double Price { get; set; }
        public string SizeDescription { get; set; }
    }
}
