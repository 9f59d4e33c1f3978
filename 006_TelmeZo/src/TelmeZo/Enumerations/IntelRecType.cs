/*
 * Eight recommendation kinds whose underlying values follow declaration order from zero.
 */
namespace TelmeZo.Enumerations
{
    public enum IntelRecType
    {
        BestSellersPurchaseCount,
        BoughtBought,
        MostViewed,
        Newest,
        Selective,
        TopSelling,
        ViewedBought,
        ViewedViewed
    }
}
