namespace TelmeZo.ViewModels
{
    /// <summary>
    /// The screen a product list reports to (the search results).
    /// </summary>
    public interface IProductListListener
    {
    }
}
