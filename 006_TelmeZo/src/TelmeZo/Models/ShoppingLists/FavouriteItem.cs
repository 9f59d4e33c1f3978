/*
 * An item number and option code pair, set through the constructor.
 */
namespace TelmeZo.Models.ShoppingLists
{
    public class FavouriteItem
    {
        public FavouriteItem(string itemNumber, string optionCode)
        {
            ItemNumber = itemNumber;
            OptionCode = optionCode;
        }

        public string ItemNumber { get; set; }

        public string OptionCode { get; set; }
    }
}
