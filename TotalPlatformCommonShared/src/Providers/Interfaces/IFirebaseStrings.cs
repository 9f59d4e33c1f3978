/*
 * Supplies analytics event and parameter names as properties, so callers never hard-code them.
 * Each event is logged under one of these names, and its values are attached under the parameter
 * names. The members from AddPaymentInfo to ViewCart name events, and the members from Affiliation
 * on name parameters. An implementation only returns text, so both groups can be swapped per
 * platform without touching the code that logs.
 */
namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// The event and parameter names the analytics back end expects.
    /// </summary>
    public interface IFirebaseStrings
    {
        /// <summary>
        /// Events run from here to ViewCart; AddShippingInfo to ViewCart form a second run of event
        /// names after ViewSearchResults.
        /// </summary>
        string AddPaymentInfo { get; }

        string AddToCart { get; }

        string AddToWishlist { get; }

        string AppOpen { get; }

        string BeginCheckout { get; }

        string CampaignDetails { get; }

        string CheckoutProgress { get; }

        string EcommercePurchase { get; }

        string Login { get; }

        string PresentOffer { get; }

        string PurchaseRefund { get; }

        string RemoveFromCart { get; }

        string Search { get; }

        string SelectContent { get; }

        string SetCheckoutOption { get; }

        string Share { get; }

        string SignUp { get; }

        string ViewItem { get; }

        string ViewItemList { get; }

        string ViewSearchResults { get; }

        string AddShippingInfo { get; }

        string Purchase { get; }

        string Refund { get; }

        string SelectItem { get; }

        string SelectPromotion { get; }

        string ViewCart { get; }

        /// <summary>
        /// From here on each member names a parameter attached to an event, not an event itself.
        /// </summary>
        string Affiliation { get; }

        string Campaign { get; }

        string CheckoutStep { get; }

        string CheckoutOption { get; }

        string Content { get; }

        string ContentType { get; }

        string Coupon { get; }

        string Cp1 { get; }

        string Currency { get; }

        string Index { get; }

        string ItemBrand { get; }

        string ItemCategory { get; }

        string ItemId { get; }

        string ItemName { get; }

        string ItemList { get; }

        string ItemVariant { get; }

        string Medium { get; }

        string Origin { get; }

        string Price { get; }

        string Quantity { get; }

        string SearchTerm { get; }

        string Shipping { get; }

        string Method { get; }

        string Source { get; }

        string Tax { get; }

        string Term { get; }

        string TransactionId { get; }

        string Value { get; }

        string Success { get; }

        string Discount { get; }

        /// <summary>
        /// ItemCategory2 to ItemCategory5 carry further category levels beside ItemCategory.
        /// </summary>
        string ItemCategory2 { get; }

        string ItemCategory3 { get; }

        string ItemCategory4 { get; }

        string ItemCategory5 { get; }

        string ItemListId { get; }

        string ItemListName { get; }

        string Items { get; }

        string PaymentType { get; }

        string ShippingTier { get; }
    }
}
