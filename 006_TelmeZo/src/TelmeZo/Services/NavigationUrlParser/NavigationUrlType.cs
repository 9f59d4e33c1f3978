/*
 * Fifteen URL kinds numbered from zero, followed by aliases that reuse existing values.
 */
namespace TelmeZo.Services.NavigationUrlParser
{
    public enum NavigationUrlType
    {
        Unknown,
        Telephone,
        Email,
        ExternalWeb,
        PDF,
        MyAccount,
        HomePage,
        ProductListPageCategory,
        CMSStorefront,
        ProductListPageKeyword,
        ProductDetailsPage,
        ProductListPageClearanceCategory,
        ProductListPageClearanceKeyword,
        ProductListPageSaleCategory,
        ProductListPageSaleKeyword,
        /// <summary>
        /// Aliases share values, so Category equals ProductListPageCategory and ToString on a
        /// shared value may return either name.
        /// </summary>
        Category = ProductListPageCategory,
        None = Unknown,
        Product = ProductDetailsPage,
        Search = ProductListPageKeyword,
        StorefrontPage = CMSStorefront
    }
}
