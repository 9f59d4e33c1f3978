namespace TelmeZo.Helpers
{
    /// <summary>
    /// The product list cell of a special event item.
    /// </summary>
    public class ProductListItemSpecialEventView : IProductListItemView
    {
    }
}
