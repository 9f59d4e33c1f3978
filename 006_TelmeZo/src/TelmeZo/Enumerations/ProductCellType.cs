/*
 * Eight product cell kinds; Blank is zero, so an unset cell type reads as Blank.
 */
namespace TelmeZo.Enumerations
{
    public enum ProductCellType
    {
        Blank,
        Product,
        Details,
        StyleWith,
        BrowseCollection,
        SaleClearanceProduct,
        Recommendation,
        MonetateBanner
    }
}
