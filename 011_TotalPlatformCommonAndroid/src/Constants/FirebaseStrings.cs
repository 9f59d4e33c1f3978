/*
 * Supplies the Android values for the shared IFirebaseStrings interface: the Firebase Analytics
 * event names first, then the parameter names. Every member is a get-only property returning a
 * fixed snake_case literal, so the class holds no state and any instance returns the same strings.
 */
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TotalPlatformCommon.Android.Constants
{
    public class FirebaseStrings : IFirebaseStrings
    {
        /// <summary>
        /// An explicit parameterless constructor that does nothing; instances carry no data.
        /// </summary>
        public FirebaseStrings() { }

        /// <summary>
        /// Event names start here, listed alphabetically through ViewSearchResults.
        /// </summary>
        public string AddPaymentInfo => "add_payment_info";
        public string AddToCart => "add_to_cart";
        public string AddToWishlist => "add_to_wishlist";
        public string AppOpen => "app_open";
        public string BeginCheckout => "begin_checkout";
        public string CampaignDetails => "campaign_details";
        /// <summary>
        /// Obsolete with only a message, so using it raises a compiler warning, not an error, and
        /// the literal is still returned at run time; the same holds for each Obsolete member
        /// below.
        /// </summary>
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string CheckoutProgress => "checkout_progress";
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string EcommercePurchase => "ecommerce_purchase";
        public string Login => "login";
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string PresentOffer => "present_offer";
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string PurchaseRefund => "purchase_refund";
        public string RemoveFromCart => "remove_from_cart";

        public string Search => "search";
        public string SelectContent => "select_content";
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string SetCheckoutOption => "set_checkout_option";

        public string Share => "share";
        public string SignUp => "sign_up";
        public string ViewItem => "view_item";
        public string ViewItemList => "view_item_list";
        public string ViewSearchResults => "view_search_results";

        /// <summary>
        /// A second group of event names outside the alphabetical run above; none of them is marked
        /// Obsolete.
        /// </summary>
        public string AddShippingInfo => "add_shipping_info";
        public string Purchase => "purchase";
        public string Refund => "refund";
        public string SelectItem => "select_item";
        public string SelectPromotion => "select_promotion";
        public string ViewCart => "view_cart";

        //Parameters

        public string Affiliation => "affiliation";
        public string Campaign => "campaign";
        /// <summary>
        /// The two checkout parameters are also marked Obsolete, alongside the checkout events
        /// above.
        /// </summary>
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string CheckoutStep => "checkout_step";
        [System.Obsolete("This string is flagged as becoming deprecated")]
        public string CheckoutOption => "checkout_option";
        public string Content => "content";
        public string ContentType => "content_type";
        public string Coupon => "coupon";
        public string Cp1 => "cp1";
        public string Currency => "currency";

        /// <summary>
        /// Parameter literals follow the property names split into lower-case words joined by
        /// underscores, with digits left attached, e.g. ItemListId returns item_list_id and
        /// ItemCategory2 returns item_category2.
        /// </summary>
        public string Index => "index";
        public string ItemBrand => "item_brand";
        public string ItemCategory => "item_category";
        public string ItemId => "item_id";
        public string ItemName => "item_name";
        public string ItemList => "item_list";
        public string ItemVariant => "item_variant";
        public string Medium => "medium";
        public string Origin => "origin";
        public string Price => "price";
        public string Quantity => "quantity";

        public string SearchTerm => "search_term";
        public string Shipping => "shipping";
        public string Method => "method";
        public string Source => "source";
        public string Tax => "tax";
        public string Term => "term";
        public string TransactionId => "transaction_id";
        public string Value => "value";
        public string Success => "success";
        public string Discount => "discount";
        /// <summary>
        /// Numbered category keys begin at 2; the unnumbered item_category comes earlier in the
        /// list.
        /// </summary>
        public string ItemCategory2 => "item_category2";
        public string ItemCategory3 => "item_category3";
        public string ItemCategory4 => "item_category4";
        public string ItemCategory5 => "item_category5";
        public string ItemListId => "item_list_id";
        public string ItemListName => "item_list_name";
        /// <summary>
        /// Items returns the plain plural key, distinct from ItemList and ItemListId above.
        /// </summary>
        public string Items => "items";
        public string PaymentType => "payment_type";
        public string ShippingTier => "shipping_tier";
    }
}
