/*
 * Shows the active brand category's banners in a recycler list and reports taps by position. Each
 * holder gets the adapter's OnItemClick, which drops positions of unbound holders before passing
 * the index to ItemSelectedCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using TelmeZo.Models.AZBrands;

namespace NorviVio.Adapters.AZBrands
{
    /// <summary>
    /// Horizontal list of the active brand category's banners; a tapped banner reports its index.
    /// </summary>
    public class BrandsBannerAdapter : RecyclerView.Adapter
    {
        public List<BrandBannerModel> CategoryBanner { get; set; }

        public Action<int> ItemSelectedCallback { get; set; }

        /// <summary>
        /// A null CategoryBanner counts as zero items, so OnBindViewHolder is not reached with a
        /// null list.
        /// </summary>
        public override int ItemCount => CategoryBanner?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            new BrandsBannerViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.AZBrandsBannerItem, parent, false), OnItemClick);

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var view = holder as BrandsBannerViewHolder;
            var banner = CategoryBanner.ElementAtOrDefault(position);
            // The banner name becomes the accessibility description of the whole item.
            view.ItemView.ContentDescription = banner?.Name;
            if (!string.IsNullOrEmpty(banner?.Image))
            {
                Glide.With(view.ItemView.Context).Load(banner.Image).Into(view.BannerImageView);
            }
        }

        private void OnItemClick(int position)
        {
            // AdapterPosition is -1 when the holder is not bound to a position, for example while
            // it is being removed, so such taps are dropped.
            if (position > -1)
            {
                ItemSelectedCallback?.Invoke(position);
            }
        }
    }

    public class BrandsBannerViewHolder : RecyclerView.ViewHolder
    {
        public ImageView BannerImageView { get; private set; }

        public BrandsBannerViewHolder(View itemView, Action<int> onClick) : base(itemView)
        {
            BannerImageView = itemView.FindViewById<ImageView>(Resource.Id.brandsbannerImage);
            // The position is read at tap time, not when the holder is created, so it follows the
            // holder as it is rebound to other rows.
            itemView.Click += (s, e) => onClick(AdapterPosition);
        }
    }
}
