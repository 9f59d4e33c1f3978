/*
 * Ten tracked page or event kinds; values follow declaration order, so inserting a member
 * renumbers later ones.
 */
namespace TelmeZo.Enumerations
{
    public enum PixelTrackType
    {
        Homepage,
        Product,
        Category,
        Search,
        SearchEvent,
        Conversion,
        Other,
        AddToCartEvent,
        SuggestEvent,
        FirstOrderConfirmation
    }
}
