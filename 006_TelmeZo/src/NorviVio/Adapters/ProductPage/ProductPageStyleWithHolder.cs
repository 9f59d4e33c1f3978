/*
 * Holds the image, name, cost and frame views of one style row, looks them up once in the
 * constructor, and clears the image before each rebind.
 */
using System;
using Android.Graphics;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.ProductPage
{
    public class ProductPageStyleWithHolder : RecyclerView.ViewHolder
    {
        public ImageView StyleImage { get; set; }
        public TextView StyleDescriptionText { get; set; }
        public TextView StyleWithCostText { get; set; }
        public FrameLayout ImageFrame { get; set; }

        protected ProductPageStyleWithHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ProductPageStyleWithHolder(Android.Views.View itemView) : base(itemView)
        {
            StyleImage = itemView.FindViewById<Android.Widget.ImageView>(Resource.Id.StyleRowItemImage);
            StyleDescriptionText = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.StyleRowItemText);
            StyleWithCostText = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.StyleRowItemCost);
            ImageFrame = itemView.FindViewById<Android.Widget.FrameLayout>(Resource.Id.StyleRowImageFrame);
        }

        /// <summary>
        /// Removes both the bitmap and any background resource (0 means none), so a recycled row
        /// starts blank before its next image loads.
        /// </summary>
        public void ReleaseImage()
        {
            StyleImage.SetImageBitmap(null);
            StyleImage.SetBackgroundResource(0);
        }
    }
}
