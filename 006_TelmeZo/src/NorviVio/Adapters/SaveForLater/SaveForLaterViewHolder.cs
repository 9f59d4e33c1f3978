/*
 * Shows one saved-for-later product and hands its three actions back to the owner through
 * callbacks given in the constructor. The constructor looks up and styles the views once.
 * SaveForLaterInitViewHolder then binds a saved item each time the row is used and stores it so
 * clicks can pass it on. OnClick routes the move-to-bag, remove and image taps to their callbacks,
 * passing the item and, for the first two, its layout position. Repeat taps within 2000 ms are
 * ignored.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using NorviVio.Helpers;
using TelmeZo.Extensions;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.ViewModels;

namespace NorviVio.Adapters.SaveForLater
{
    public class SaveForLaterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        /// <summary>
        /// These callbacks receive the saved item and its layout position; the tasks they return
        /// are not awaited here.
        /// </summary>
        protected Func<AppSavedItem, int?, Task> ViewHolderAction_MoveToBagClicked;
        protected Func<AppSavedItem, int?, Task> ViewHolderAction_RemoveSaveForLaterClicked;
        protected Action<AppSavedItem> ViewHolderAction_SavedItemProductImageClicked;

        protected ShoppingBagItemViewModel ItemViewModel;
        protected ShoppingBagViewModel ViewModel;
        protected BagCellItem BagCellItem;
        /// <summary>
        /// The item bound last; it is null until SaveForLaterInitViewHolder has run, and it is
        /// passed to every callback.
        /// </summary>
        protected AppSavedItem AppSavedItem;

        protected View ViewDivider;
        protected ResizableImageView SFLProductImageView;
        protected TextView SFLPriceText, SFLProductCodeText, SFLDecriptionText, SFLProductSizeText;
        protected TextView MoveToBagSFLTextView, RemoveFromSFLTextView;
        protected TextView BrandedMarkdownEventTextView;
        protected RelativeLayout InfoPopupLayout;
        protected TextView InfoPopupTitle, InfoPopupMessage;

        public SaveForLaterViewHolder(View itemView,
            Func<AppSavedItem, int?, Task> viewHolderAction_MoveToBagClicked,
            Func<AppSavedItem, int?, Task> viewHolderAction_RemoveSaveForLaterClicked,
            Action<AppSavedItem> viewHolderAction_SavedItemProductImageClicked
            ) : base(itemView)
        {
            ViewHolderAction_MoveToBagClicked = viewHolderAction_MoveToBagClicked;
            ViewHolderAction_RemoveSaveForLaterClicked = viewHolderAction_RemoveSaveForLaterClicked;
            ViewHolderAction_SavedItemProductImageClicked = viewHolderAction_SavedItemProductImageClicked;
            
            SaveForLaterInitView(itemView);
        }

        /// <summary>
        /// Must run before any binding, because the bind and click code read the views found here.
        /// </summary>
        protected void SaveForLaterInitView(View itemView)
        {
            ViewDivider = itemView.FindViewById<View>(Resource.Id.ViewDivider);
            SFLProductImageView = itemView.FindViewById<ResizableImageView>(Resource.Id.ResizableImageView);
            SFLPriceText = itemView.FindViewById<TextView>(Resource.Id.SFLPrice);
            SFLProductCodeText = itemView.FindViewById<TextView>(Resource.Id.SFLProductCode);
            SFLDecriptionText = itemView.FindViewById<TextView>(Resource.Id.SFLProductName);
            SFLProductSizeText = itemView.FindViewById<TextView>(Resource.Id.SFLProductSize);
            MoveToBagSFLTextView = itemView.FindViewById<TextView>(Resource.Id.MoveToBagSFLTextView);
            RemoveFromSFLTextView = itemView.FindViewById<TextView>(Resource.Id.RemoveFromSFLTextView);
            BrandedMarkdownEventTextView = itemView.FindViewById<TextView>(Resource.Id.brandedmarkdownEvent);

            SFLProductSizeText.Translate();
            MoveToBagSFLTextView.Translate();
            RemoveFromSFLTextView.Translate();

            // The image view's listener is set on each bind in SaveForLaterProductImage instead of
            // here.
            MoveToBagSFLTextView.SetOnClickListener(this);
            RemoveFromSFLTextView.SetOnClickListener(this);


            ApplyGELToView(itemView.Context);
        }

        /// <summary>
        /// Gives both action labels the named BorderedPushButton style through the applicator
        /// resolved from the container.
        /// </summary>
        private void ApplyGELToView(Android.Content.Context context)
        {
            var labelButtonStyleApplicator = IoCContainer.Current.Resolve<IAndroidLabelButtonStyleApplicator>();
            labelButtonStyleApplicator.ApplyStyle(MoveToBagSFLTextView, "BorderedPushButton");
            labelButtonStyleApplicator.ApplyStyle(RemoveFromSFLTextView, "BorderedPushButton");
        }

        public void SaveForLaterInitViewHolder(AppSavedItem savedItem, bool isBrandedMarkdarkdownEvent)
        {
            AppSavedItem = savedItem;
            SaveForLaterProductImage(savedItem);
            // The currency symbol followed directly by the price's default text, with no separator
            // or formatting.
            SFLPriceText.Text = ClientSession.Current.ContentConfig.Currency.Symbol + savedItem.Price;
            SFLProductSizeText.Text = string.Concat("Size: ", savedItem.SizeDescription);
            SFLProductCodeText.Text = savedItem.ItemNumber;
            SFLDecriptionText.Text = savedItem.ItemDescription;
            // When the flag is false the markdown event label is removed from the layout, not just
            // hidden.
            BrandedMarkdownEventTextView.Visibility = isBrandedMarkdarkdownEvent
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        private void SaveForLaterProductImage(AppSavedItem savedItem)
        {
            // Cleared first so a recycled row does not show the previous item's image; with no URL
            // the image stays empty.
            SFLProductImageView.SetImageBitmap(null);
            SFLProductImageView.ContentDescription = savedItem.ItemDescription;
            SFLProductImageView.SetOnClickListener(this);
            var itemImageUrl = savedItem.ImageUrl;
            if (string.IsNullOrEmpty(itemImageUrl))
                return;

            Glide
            .With(CrossCurrentActivity.Current.Activity)
            .Load(itemImageUrl)
            .Into(SFLProductImageView);
        }

        /// <summary>
        /// Last accepted tap times from SystemClock.ElapsedRealtime, which counts from boot and
        /// does not jump with wall-clock changes; both start at 0. Move-to-bag has its own
        /// timestamp, while remove and image taps share sflLastClickDuration.
        /// </summary>
        private long sflLastClickTimeSpan, sflLastClickDuration;
        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.MoveToBagSFLTextView:
                    // Example: a tap at 10,000 ms is accepted and stored. Another at 11,500 ms is
                    // 1,500 ms later, under 2000, so it returns without acting. One at 12,100 ms
                    // passes.
                    if (SystemClock.ElapsedRealtime() - sflLastClickTimeSpan < 2000) return;
                    sflLastClickTimeSpan = SystemClock.ElapsedRealtime();
                    ViewHolderAction_MoveToBagClicked?.Invoke(AppSavedItem, LayoutPosition);
                    break;

                case Resource.Id.RemoveFromSFLTextView:
                    if (SystemClock.ElapsedRealtime() - sflLastClickDuration < 2000)
                        return;

                    sflLastClickDuration = SystemClock.ElapsedRealtime();

                    ViewHolderAction_RemoveSaveForLaterClicked?.Invoke(AppSavedItem, LayoutPosition);

                    break;
                case Resource.Id.ResizableImageView:
                    // Because the timestamp is shared, a remove tap also blocks an image tap for
                    // the next 2000 ms, and the reverse.
                    if (SystemClock.ElapsedRealtime() - sflLastClickDuration < 2000)
                        return;

                    sflLastClickDuration = SystemClock.ElapsedRealtime();

                    // The image callback receives only the item, not the position.
                    ViewHolderAction_SavedItemProductImageClicked?.Invoke(AppSavedItem);
                    break;
            }
        }
    }
}
