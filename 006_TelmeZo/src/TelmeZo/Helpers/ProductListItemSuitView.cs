namespace TelmeZo.Helpers
{
    /// <summary>
    /// The product list cell of a suit.
    /// </summary>
    public class ProductListItemSuitView : IProductListItemView
    {
    }
}
