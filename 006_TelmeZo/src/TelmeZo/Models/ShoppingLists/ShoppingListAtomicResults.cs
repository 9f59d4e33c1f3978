/*
 * The outcome for one item in a shopping-list change: item number, success flag and version
 * number.
 */
namespace TelmeZo.Models.ShoppingLists
{
    public class ShoppingListAtomicResults
    {
        public ShoppingListAtomicResults()
		{
		}

        public string ItemNumber { get; set; }
        public bool IsSuccessful { get; set; }
        public int VersionNumber { get; set; }
    }
}
