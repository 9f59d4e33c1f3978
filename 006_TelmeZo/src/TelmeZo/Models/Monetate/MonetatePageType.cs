/*
 * Five page kinds named in lower case; productPage is the zero default.
 */
namespace TelmeZo.Models.Monetate
{
    public enum MonetatePageType
    {
        productPage,
        shoppingBag,
        homepage,
        searchResults,
        quickview
    }
}
