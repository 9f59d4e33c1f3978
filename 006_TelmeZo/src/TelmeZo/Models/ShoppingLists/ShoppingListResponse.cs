/*
 * Reports whether an operation on one item option succeeded.
 */
namespace TelmeZo.Models.ShoppingLists
{
    public class ShoppingListResponse
    {
        public ShoppingListResponse()
        {
           
        }

        public string ItemNumber { get; set; }
        public string OptionNumber { get; set; }
        public bool IsSuccessful { get; set; }
    }
}
