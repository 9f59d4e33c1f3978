namespace TelmeZo.Helpers
{
    /// <summary>
    /// The product list cell of an item.
    /// </summary>
    public class ProductListItemDefaultView : IProductListItemView
    {
    }
}
