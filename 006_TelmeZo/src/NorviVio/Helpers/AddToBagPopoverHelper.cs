/*
 * Shows a short-lived popover confirming that an item is in the shopping bag. ShowPopover looks up
 * the bag item by item number and option code in the supplied ShoppingBagViewModel. If it finds
 * one, it runs the completion delegate and then, on the UI thread, inflates the popup layout,
 * positions and shows it through CreatePopupWindow, and schedules dismissal. It then wires the
 * view-bag and checkout buttons and fills the title, image, size, price, stock and offer labels
 * from the item. If no item matches, only the failure delegate runs. The matched item stays in the
 * bagItem field, because the view-bag button later sends it in its navigation message.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using NorviVio.Providers;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using TelmeZo.Helpers;
using Android.Graphics.Drawables.Shapes;

namespace NorviVio.Helpers
{
    public class AddToBagPopoverHelper
    {
        /// <summary>
        /// Resolved from the IoC container when the helper is constructed; it applies the named
        /// button styles used by both popup buttons.
        /// </summary>
        private readonly IAndroidButtonStyleApplicator androidButtonStyleApplicator = IoCContainer.Current.Resolve<IAndroidButtonStyleApplicator>();

        private IAnalyticsService _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        private IFirebaseStrings _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();

        /// <summary>
        /// Runs on the UI thread as soon as a matching bag item is found, before the layout is
        /// inflated. It still runs if the fragment has lost its context and no popup appears.
        /// </summary>
        public Action? AddToBagCompleteDelegate { get; set; }

        /// <summary>
        /// Runs on the UI thread only when both arguments are non-empty but no matching bag item
        /// exists. Empty arguments run neither delegate.
        /// </summary>
        public Action? AddToBagFailedDelegate { get; set; }

        public AddToBagPopoverHelper(Fragment frag, ShoppingBagViewModel bagViewModel)
        {
            fragment = frag;
            viewModel = bagViewModel;
        }

        private Fragment fragment;
        private ShoppingBagViewModel viewModel;
        /// <summary>
        /// Set by each ShowPopover call and read later by GoToShoppingBag when View Bag is tapped,
        /// so a newer call changes the item that an older popup's button publishes.
        /// </summary>
        private ShoppingBagItemViewModel bagItem;

        /// <summary>
        /// Pixel offsets computed by CreatePopupWindow from the host frame's size and the current
        /// language direction.
        /// </summary>
        private double popupOriginX;
        private double popupOriginY;

        public void ShowPopover(string itemNumber, string optionCode)
        {
            // If either value is null or empty, the method returns without showing anything and
            // without invoking either delegate.
            if (itemNumber.IsNullOrEmpty() == false && optionCode.IsNullOrEmpty() == false)
            {
                // GetBagItem returns the interface type; a match that is not a
                // ShoppingBagItemViewModel becomes null here and takes the failure path.
                bagItem = GetBagItem(itemNumber, optionCode) as ShoppingBagItemViewModel;

                if (bagItem != null)
                {
                    // Inflating and showing views must happen on the activity's UI thread, and
                    // ShowPopover may be called from elsewhere.
                    fragment.Activity.RunOnUiThread(() =>
                    {
                        AddToBagCompleteDelegate?.Invoke();

                        // A fragment that is no longer attached has no Context, so the popup is
                        // skipped even though the completion delegate has already run.
                        if (fragment?.Context != null)
                        {
                            var layout = LayoutInflater
                                .From(fragment.Context)
                                .Inflate(Resource.Layout.overlay_add_to_cart_popup, null);

                            // CreatePopupWindow already shows the window, so the button wiring and
                            // label filling below change content that is on screen.
                            var popupWindow = CreatePopupWindow(layout);

                            TextView btPlusTV = layout.FindViewById<TextView>(Resource.Id.CheckoutNowLabel);

                            btPlusTV.Text = btPlusTV.Text.Translate().ToTitleCase();

                            Button btBagView = layout.FindViewById<Button>(Resource.Id.BtnViewBag);
                            btBagView.Translate();

                            //Close the popup after 2.5 seconds
                            new Handler().PostDelayed(() =>
                            {
                                popupWindow?.Dismiss();
                            }, 2500);

                            // Both buttons also dismiss the popup when tapped, so the delayed
                            // dismiss may run on a window that is already closed.
                            SetupViewBagButton(layout, popupWindow);

                            SetupCheckoutButton(layout, popupWindow);

                            SetupBagItemDetails(layout, bagItem);
                        }
                    });
                }
                else
                {
                    fragment.Activity.RunOnUiThread(() =>
                    {
                        AddToBagFailedDelegate?.Invoke();
                    });
                }
            }
        }

        private IShoppingBagItemViewModel GetBagItem(string itemNumber, string optionCode)

        {
            // The item number is compared ordinally without regard to case and the option code
            // with exact ordinal equality. For example, "ab123"/"01" matches an item stored as
            // "AB123"/"01" but not one stored as "AB123"/"1". The first match wins, and the result
            // is null when the view model or its list is null.
            return viewModel?.BagItems?.FirstOrDefault(bi => bi != null
                && bi.BagItem?.ItemNumber?.Equals(itemNumber, StringComparison.OrdinalIgnoreCase) == true
                && bi.BagItem?.OptionNo == optionCode);
        }

        private void SetupBagItemDetails(View layout, ShoppingBagItemViewModel bagItem)
        {
            SetupTitle(layout, bagItem);
            SetupImage(layout, bagItem);
            SetupSizeText(layout, bagItem);
            SetupPrice(layout, bagItem);
            SetupStockText(layout, bagItem);
           
            // Special-event status takes precedence, so an item that is both a special-event item
            // and discounted shows only the "Offer" label.
            if (bagItem?.IsSpecialEventItem == true)
            {
                SetupSpecialEventText(layout);
            }
            else if (bagItem?.BagItem?.IsDiscount == true)
            {
                // Only makes the was_price label visible; its text stays whatever the layout
                // supplies.
                SetupSaleEventText(layout);
            }
        }

        private void SetupSpecialEventText(View layout)
        {
            var specialText = layout.FindViewById<TextView>(Resource.Id.special_markup);
            specialText.Visibility = ViewStates.Visible;
            specialText.Text = "Offer".Translate();
        }

        private void SetupSaleEventText(View layout)
        {
            var specialText = layout.FindViewById<TextView>(Resource.Id.was_price);
            specialText.Visibility = ViewStates.Visible;

            var msg = $"{specialText.Text}".Translate();            
        }

        private void SetupPrice(View layout, ShoppingBagItemViewModel bagItem)
        {
            var priceText = layout.FindViewById<TextView>(Resource.Id.overlay_price);
            // The price is formatted with the session's configured currency; a null result leaves
            // the label empty.
            priceText.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(bagItem?.BagItem?.Price) ?? string.Empty;                      
        }

        private void SetupImage(View layout, ShoppingBagItemViewModel bagItem)
        {
            var imageview = layout.FindViewById<ImageView>(Resource.Id.overlay_image_holder);
            var imgUrl = UrlHelper.GetBagItemImageUrl(bagItem?.BagItem);
            // The image is loaded only when a URL was produced, the view exists and an item is
            // present; otherwise the holder keeps its layout content.
            if (imgUrl != null && imageview != null && bagItem != null)
            {
                LoadImage(imgUrl, imageview, bagItem);
            }
        }

        private void SetupTitle(View layout, ShoppingBagItemViewModel bagItem)
        {
            var titletext = layout.FindViewById<TextView>(Resource.Id.overlay_text_title);
            // AlternativeDescription is used unless it is null or empty, then Description, then an
            // empty string.
            titletext.Text = (string.IsNullOrEmpty(bagItem?.BagItem?.AlternativeDescription) ? bagItem?.BagItem?.Description : bagItem?.BagItem?.AlternativeDescription) ?? "";
            titletext.Text = titletext.Text.ToLower().ToTitleCase();
        }

        private void SetupSizeText(View layout, ShoppingBagItemViewModel bagItem)
        {
            var sizetext = layout.FindViewById<TextView>(Resource.Id.overlay_text_size);
            // Produces text such as "Size: M" with the label translated; a missing size gives
            // "Size: " with nothing after it.
            sizetext.Text = $"{"Size".Translate()}: {(bagItem?.BagItem?.SizeDescription ?? string.Empty)}";
        }

        private PopupWindow CreatePopupWindow(View layout)
        {
            var pixelDipConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            var popupWindow = new PopupWindow(fragment.Context);
            popupWindow.SetBackgroundDrawable(null);
            popupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(fragment.Context, Resource.Drawable.welvalin_popup));
            // The width is 300 dips converted to pixels for the device, while the height wraps the
            // inflated content.
            popupWindow.Width = pixelDipConverter.GetPixelFromDips(300);
            popupWindow.Height = ViewGroup.LayoutParams.WrapContent;
            popupWindow.ContentView = layout;
            popupWindow.Focusable = true;

            var viewLayout = fragment.Activity.FindViewById<FrameLayout>(Resource.Id.fragment_smallscreen_layout);
            // A frame taller than it is wide is treated as portrait. For example, with a 1080x1920
            // frame and an 840 px popup, X = 1080*0.95-840 = 186 and Y = 288; for right-to-left
            // languages X = 54. For a 1920x1080 frame, X = 1920-840 = 1080 (flush right) and Y =
            // 270.
            if (viewLayout.Height > viewLayout.Width)
            {
                popupOriginX = ClientSession.Current.Country.SelectedLanguage.IsRightToLeft ? viewLayout.Width * .05 : viewLayout.Width * .95 - popupWindow.Width;
                popupOriginY = viewLayout.Height * .15;
            }
            else
            {
                popupOriginX = viewLayout.Width - popupWindow.Width;
                popupOriginY = viewLayout.Height * .25;
            }

            // With NoGravity the offsets are measured from the window's top-left corner; the casts
            // truncate the fractional pixels.
            popupWindow.ShowAtLocation(viewLayout, GravityFlags.NoGravity, (int)popupOriginX, (int)popupOriginY);

            return popupWindow;
        }

        private void SetupViewBagButton(View layout, PopupWindow addToBagPopup)
        {
            var viewBagButton = layout.FindViewById<Button>(Resource.Id.BtnViewBag);

            androidButtonStyleApplicator.ApplyStyle(viewBagButton, "BorderedPushButton");

            viewBagButton.Click += (s, ev) =>
            {
                // The analytics event is sent before the popup closes and the shopping-bag message
                // is published.
                _analytics.SendEventToFirebase("pdp", _firebaseStrings.ViewCart, "opened");

                addToBagPopup?.Dismiss();
                GoToShoppingBag();
            };
        }

        private void SetupStockText(View layout, ShoppingBagItemViewModel bagItem)
        {
            var stockText = layout.FindViewById<TextView>(Resource.Id.overlay_text_stock);
            stockText.Text = bagItem?.BagItem?.StockMessage ?? "";

            // Status matching ignores case; "delayed" and "soldout" get their own colour
            // resources, and any other value, including a missing status, uses greenRgb2838.
            switch (bagItem?.BagItem?.StockStatus?.ToLower() ?? "")
            {
                case "delayed":
                    stockText.SetTextColor(new Color(ContextCompat.GetColor(fragment.Context, Resource.Color.brandingPinkRgb2838)));
                    break;
                case "soldout":
                    stockText.SetTextColor(new Color(ContextCompat.GetColor(fragment.Context, Resource.Color.brandingRedRgb2838)));
                    break;
                default:
                    stockText.SetTextColor(new Color(ContextCompat.GetColor(fragment.Context, Resource.Color.greenRgb2838)));
                    break;
            }
        }

        private void SetupCheckoutButton(View layout, PopupWindow addToBagPopup)
        {
            var checkoutButton = layout.FindViewById<Button>(Resource.Id.BtnplusCheckout);
            checkoutButton.Translate();

            // Checkout is enabled only when the bag holds at least one item; a null view model
            // makes the comparison false, which leaves the button half-transparent and disabled.
            if (viewModel?.ItemQtyCount > 0)
            {
                checkoutButton.Alpha = 1.0f;
                checkoutButton.Enabled = true;
            }
            else
            {
                checkoutButton.Alpha = 0.5f;
                checkoutButton.Enabled = false;
            }

            // The style is applied after alpha and enabled state are set, and Invalidate then
            // forces a redraw with the combined state.
            androidButtonStyleApplicator.ApplyStyle(checkoutButton, "PrimaryPushButton");

            checkoutButton.Invalidate();

            checkoutButton.Click += (s, ev) =>
            {
                _analytics.SendEventToFirebase("pdp", "pdp_start_checkout", "opened");

                addToBagPopup?.Dismiss();
                GoToCheckout();
            };
        }

        private void LoadImage(string imgUrl, ImageView imageView, ShoppingBagItemViewModel bagitem)
        {
            // Glide is tied to the current activity supplied by CrossCurrentActivity rather than
            // to the fragment.
            var pdpImage = Glide.With(CrossCurrentActivity.Current.Activity).Load(imgUrl).Into(imageView);
            Console.WriteLine("LoadImage forAB " + imgUrl);
        }

        private void GoToCheckout()
        {
            // PublishAsync is not awaited, so the tracking event below is recorded without waiting
            // for the checkout message to be handled.
            MessageHub.Current.PublishAsync(new CheckoutMessage());

            Analytics.TrackEvent("Added to Bag (Pop Out)", "Check Out");
        }

        private void GoToShoppingBag()
        {
            // Sends the model of the item stored by the most recent ShowPopover call.
            MessageHub.Current.Publish(new ViewShoppingBagMessage(bagItem.BagItem));

            Analytics.TrackEvent("Added to Bag (Pop Out)", "View Bag");
        }

    }
}
