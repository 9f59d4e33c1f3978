/*
 * Favourites, set to 1, is the only member, so default(ShoppingListType) is 0 and matches no
 * member.
 */
namespace TelmeZo.Enumerations
{
    public enum ShoppingListType
    {
        Favourites = 1,
    }
}
