namespace TelmeZo.Models
{
    /// <summary>
    /// The page registered to show a product list view model.
    /// </summary>
    public class ProductListPage
    {
    }
}
