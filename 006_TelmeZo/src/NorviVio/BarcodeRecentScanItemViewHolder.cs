/*
 * Fills one row of a list of recently scanned items with a product's image, name, price and code,
 * and reports taps on the row's button to a callback. The constructor looks up the child views
 * once. InitViewHolder fills them from a Style and records the row position. The button's click
 * handler is added on each bind and removed by PrepareForReuse. When tapped, the handler passes
 * this holder and the recorded position to the action given at construction.
 */
using System;
using System.Linq;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;
using CurrentActivity = Plugin.CurrentActivity.CrossCurrentActivity;
using Glide = Bumptech.Glide.Glide;

namespace NorviVio
{
    public class BarcodeRecentScanItemViewHolder : RecyclerView.ViewHolder
    {
        private TotalPlatformCommon.Android.Controls.ResizableImageView productImageView;
        private Android.Widget.TextView itemDescriptionTextView;
        private Android.Widget.TextView itemPriceTextView;
        private Android.Widget.TextView itemCodeTextView;
        private Android.Widget.Button viewItemButton;
        private Action<BarcodeRecentScanItemViewHolder, int> viewItemAction;

        /// <summary>
        /// Holds -1 until InitViewHolder runs, so a tap before any bind reports -1.
        /// </summary>
        private int itemPosition = -1;

        /// <summary>
        /// The layout must contain all five ids looked up here; the action may be null, in which
        /// case taps do nothing.
        /// </summary>
        public BarcodeRecentScanItemViewHolder(Android.Views.View itemView, Action<BarcodeRecentScanItemViewHolder, int> viewItemAction) : base(itemView)
        {
            this.viewItemAction = viewItemAction;
            productImageView = itemView.FindViewById<TotalPlatformCommon.Android.Controls.ResizableImageView>(Resource.Id.packListImageControl);
            itemDescriptionTextView = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.packListItemDescription);
            itemPriceTextView = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.packListItemPrice);
            itemCodeTextView = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.packListItemCode);
            viewItemButton = itemView.FindViewById<Android.Widget.Button>(Resource.Id.viewItemButton);
        }

        public void InitViewHolder(Style style, int position)
        {
            itemPosition = position;
            // Uses the second entry of ValidImageTypes as the size segment; the null-conditionals
            // guard only Style and Media, so a Media whose list has fewer than two entries throws
            // here.
            string imageSizeCode = style?.Media?.ValidImageTypes[1] ?? string.Empty;
            string imagePath = style?.Media?.MediaItems?.FirstOrDefault(m => m.Type == "image")?.FileName ?? string.Empty;
            // With base "b", size "s/" and file "f.jpg" this yields "b/s/f.jpg"; with no Media
            // every part is empty and only "/" remains.
            string imageUrl = $"{style?.Media?.ImageBaseUrl}/{imageSizeCode}{imagePath}";
            // Trimming turns that lone "/" into an empty string, which selects the Style.ImageUrl
            // fallback below; a base URL with no image item still leaves "b/s", so the fallback is
            // skipped.
            imageUrl = imageUrl.TrimEnd('/');
            if (String.IsNullOrEmpty(imageUrl))
            {
                imageUrl = style?.ImageUrl ?? String.Empty;
            }

            productImageView.ContentDescription = $"{style?.Name ?? string.Empty}";
            if (!string.IsNullOrEmpty(imageUrl))
            {
                // Glide is bound to the current foreground activity, not to the row's own context.
                Glide.With(CurrentActivity.Current.Activity).Load(imageUrl).Into(productImageView);
            }
            itemDescriptionTextView.Text = style?.Name ?? string.Empty;
            itemPriceTextView.Text = style?.FormattedCost ?? string.Empty;
            itemCodeTextView.Text = style?.Target ?? string.Empty;
            // Each bind adds another handler. PrepareForReuse must run before the welvalin bind, or
            // one tap invokes the action once per stacked handler.
            viewItemButton.Click += ViewItemButton_Click;
        }

        public void PrepareForReuse()
        {
            if (viewItemButton != null)
            {
                viewItemButton.Click -= ViewItemButton_Click;
            }
        }

        private void ViewItemButton_Click(object sender, EventArgs e)
        {
            // Reports the position recorded at the last bind, not the holder's live adapter
            // position.
            viewItemAction?.Invoke(this, itemPosition);
        }
    }
}
