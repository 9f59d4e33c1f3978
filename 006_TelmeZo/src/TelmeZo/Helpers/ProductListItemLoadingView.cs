namespace TelmeZo.Helpers
{
    /// <summary>
    /// The product list cell of an item still loading.
    /// </summary>
    public class ProductListItemLoadingView : IProductListItemView
    {
    }
}
