namespace TelmeZo.Helpers
{
    /// <summary>
    /// The product list cell of a discounted item.
    /// </summary>
    public class ProductListItemDiscountView : IProductListItemView
    {
    }
}
