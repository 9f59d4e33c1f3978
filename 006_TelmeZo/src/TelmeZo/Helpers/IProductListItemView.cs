namespace TelmeZo.Helpers
{
    /// <summary>
    /// A template of a product list cell, registered by its template name.
    /// </summary>
    public interface IProductListItemView
    {
    }
}
