/*
 * Turns one shopping bag item into the display strings for an add-to-bag notification, and turns
 * the notification's two buttons into hub messages. Assigning ItemModel runs SetProperties, which
 * sets each bound property through RaiseAndUpdate so the view is notified of each change. The
 * view-bag and checkout actions only publish a message and leave navigation to whoever subscribes.
 */
using System;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Helpers;

namespace TelmeZo.ViewModels
{
    public class AddToBagNotificationViewModel : BaseViewModel
    {
        private string productName;
        private string productCost;
        private string productSize;
        private string productCode;
        private string stockMessage;
        private string productImageURl;
        private StockStatus productStockStatus;

        private MobileShoppingBagItem itemModel;

        public AddToBagNotificationViewModel()
        {
        }

        public string ProductName
        {
            get => productName;
            set => this.RaiseAndUpdate(ref productName, value);
        }

        public string ProductCost
        {
            get => productCost;
            set => this.RaiseAndUpdate(ref productCost, value);
        }

        public string ProductSize
        {
            get => productSize;
            set => this.RaiseAndUpdate(ref productSize, value);
        }

        public string ProductCode
        {
            get => productCode;
            set => this.RaiseAndUpdate(ref productCode, value);
        }

        public string StockMessage
        {
            get => stockMessage;
            set => this.RaiseAndUpdate(ref stockMessage, value);
        }

        public string ProductImageUrl
        {
            get => productImageURl;
            set => this.RaiseAndUpdate(ref productImageURl, value);
        }

        public StockStatus ProductStockStatus
        {
            get => productStockStatus;
            set => this.RaiseAndUpdate(ref productStockStatus, value);
        }

        public MobileShoppingBagItem ItemModel
        {
            get => itemModel;
            set => SetProperties(value);
        }

        void SetProperties(MobileShoppingBagItem item)
        {
            // Uses AlternativeDescription when it has text, otherwise Description. For example, an
            // empty AlternativeDescription with Description "Shirt" gives "Shirt", and a null item
            // gives a null name.
            ProductName = !string.IsNullOrEmpty(item?.AlternativeDescription) ? item?.AlternativeDescription ?? string.Empty : item?.Description;
            // Takes the currency symbol from the ClientSession content config and falls back to
            // "£" when the session, config, currency or symbol is missing. The price is appended
            // as its string form, so a null item gives the symbol alone. The resolved session must
            // really be a ClientSession, or the cast throws.
            ProductCost = (((ClientSession)IoCContainer.Current.Resolve<IClientSession>())?.ContentConfig?.Currency?.Symbol ?? "£") + item?.Price;
            // Has no space after the colon, and a null item still gives "Size:".
            ProductSize = "Size:" + item?.SizeDescription;
            ProductCode = item?.ItemNumber ?? string.Empty;
            StockMessage = item?.StockMessage ?? string.Empty;
            ProductStockStatus = SetProductStockStatus(item?.StockStatus);
            // UrlHelper builds the image address from the whole item, not from one field.
            ProductImageUrl = UrlHelper.GetBagItemImageUrl(item);
        }

        private StockStatus SetProductStockStatus(string stockStatus)
        {
            // Lower-casing lets "SoldOut" and "soldout" match the same case. A null status, or any
            // other spelling such as "sold out", falls to Default.
            switch (stockStatus?.ToLower())
            {
                case "delayed":
                    return StockStatus.Delayed;
                case "soldout":
                    return StockStatus.SoldOut;
                default:
                    return StockStatus.Default;
            }
        }

        /// <summary>
        /// Implementation for the View Shopping Bag button
        /// </summary>
        public void ViewBagPressed()
        {
            // The returned task is not awaited, so this returns before subscribers have handled
            // the message.
            MessageHub.Current.PublishAsync(new ShoppingBagMessage());
        }

        /// <summary>
        /// Implementation for the Checkout button
        /// </summary>
        public void CheckoutPressed()
        {
            MessageHub.Current.PublishAsync(new CheckoutMessage());
        }
    }
}
