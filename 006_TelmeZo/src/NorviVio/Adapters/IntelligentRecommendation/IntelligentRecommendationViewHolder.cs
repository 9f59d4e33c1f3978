/*
 * Holds the four views of one recommendation row. A click on the row calls the adapter's async
 * handler with the row's layout position. The row also gets an IntelliTouchListener, which
 * consumes touches and fires the click itself after a short press.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using NorviVio.Helpers;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using Plugin.CurrentActivity;

namespace NorviVio.Adapters.IntelligentRecommendation
{
    public class IntelligentRecommendationViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        private Func<int, Task> intellRecItem_OnClickAsync;

        public ImageView IntellRecImage { get; set; }
        public FrameLayout IntellRecImageFrame { get; set; }
        public TextView IntellRecPriceText { get; set; }
        public TextView IntellRecTitleText { get; set; }

        /// <summary>
        /// Constructor the Xamarin runtime uses to wrap an existing Java object from its handle.
        /// </summary>
        protected IntelligentRecommendationViewHolder(IntPtr javaReference,
            Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IntelligentRecommendationViewHolder(View itemView, Func<int, Task> intellRecItem_OnClickAsync) : base(
            itemView)
        {
            IntellRecImage = itemView.FindViewById<ImageView>(Resource.Id.IntellRecImage);
            IntellRecImageFrame = itemView.FindViewById<FrameLayout>(Resource.Id.IntellRecImageFrame);
            IntellRecPriceText = itemView.FindViewById<TextView>(Resource.Id.IntellRecPriceText);
            IntellRecTitleText = itemView.FindViewById<TextView>(Resource.Id.IntellRecTitleText);
            this.intellRecItem_OnClickAsync = intellRecItem_OnClickAsync;

            itemView.SetOnClickListener(this);
            itemView.SetOnTouchListener(new IntelliTouchListener());
        }

        /// <summary>
        /// Clears the bitmap and sets background resource 0, so a recycled row shows no image until
        /// it is bound again.
        /// </summary>
        public void ReleaseImage()
        {
            IntellRecImage.SetImageBitmap(null);
            IntellRecImage.SetBackgroundResource(0);
        }

        /// <summary>
        /// Declared async void because the listener interface returns nothing. The id check lets
        /// only clicks on the row view itself reach the handler, and LayoutPosition is read at
        /// click time.
        /// </summary>
        public async void OnClick(View v)
        {
            if (v.Id == ItemView.Id && intellRecItem_OnClickAsync != null)
            {
                await intellRecItem_OnClickAsync(LayoutPosition);
            }
        }
    }
}
