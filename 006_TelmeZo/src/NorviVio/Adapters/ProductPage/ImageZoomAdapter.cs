/*
 * A RecyclerView adapter that loads each gallery URL into an image row with Glide and tracks which
 * row was tapped. Each created holder gets a click handler. The handler reads the position that
 * OnBindViewHolder stored in the row's Tag, records the previous and new selection, calls
 * ItemSelectedCallback, and rebinds every row. On tablets, binding gives the selected image a
 * selection background and every other image a plain one. In other modes backgrounds are left as
 * they are.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Java.Lang;
using Plugin.CurrentActivity;
using System.Collections.Generic;

namespace NorviVio.Adapters.ProductPage
{

    public class ImageZoomAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        public delegate void OnItemClick(int itemPostion);
        public OnItemClick ItemSelectedCallback { get; set; }
        Activity parentActivity;
        public int PreviousSelectionIdx;
        /// <summary>
        /// Both indexes start at 0, so the first image counts as selected before any tap.
        /// </summary>
        public int SelectedItemIdx;
        public List<string> GalleryUrls;
        
        public ImageZoomAdapter(List<string> galleryUrls, Activity parentActivity) : base()
        {
            GalleryUrls = galleryUrls;
            this.parentActivity = parentActivity;
        }

        public override int ItemCount
        {
            get
            {
                return GalleryUrls?.Count ?? 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.product_page_big_images, parent, false);
            ImageZoomViewHolder viewHolder = new ImageZoomViewHolder(itemView);
            itemView.Click += (o, s) =>
            {
                PreviousSelectionIdx = SelectedItemIdx;
                // Tag holds the bound position as a boxed int, so this cast relies on
                // OnBindViewHolder having already run for this holder.
                SelectedItemIdx = (int)viewHolder.ItemView.Tag;
                // ItemSelectedCallback must be assigned before the first tap, because it is
                // invoked without a null check.
                ItemSelectedCallback((int)viewHolder.ItemView.Tag);
                NotifyDataSetChanged();
            };

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ImageZoomViewHolder;
            if (viewHolder != null)
            {
                // Glide is tied to the current activity from CrossCurrentActivity, not to the
                // parentActivity passed to the constructor.
                Glide.With(CrossCurrentActivity.Current.Activity)
                 .Load(GalleryUrls[position])
                 .Into(viewHolder.imageView);

                viewHolder.ItemView.Tag = position;
                // The description is numbered from 1, so position 0 reads "Photo 1".
                viewHolder.ItemView.ContentDescription = $"Photo {position + 1}";

                if (TelmeZo.Infrastructure.DeviceDetail.Current.Client.AppMode == TelmeZo.Infrastructure.AppMode.Tablet) // tablets only
                {
                    if (position == SelectedItemIdx)
                        viewHolder.imageView.SetBackgroundResource(Resource.Drawable.small_image_selection);
                    else viewHolder.imageView.SetBackgroundResource(Resource.Drawable.productPage_view_thumbnail_gallery_image_view_bg);
                }
            }
        }

    }

    public class ImageZoomViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        public ImageView imageView;
        public ImageZoomViewHolder(View itemView) : base(itemView)
        {
            imageView = itemView.FindViewById<ImageView>(Resource.Id.zoomAdapter_ImageView);
        }
    }

}
