/*
 * Shows one carousel item's thumbnail and draws a selection border while that item is selected.
 * LoadItem swaps the bound item, subscribes to its SelectedChanged event and starts an
 * asynchronous image load. A click reports whichever item is bound at that moment.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using FFImageLoading;
using FFImageLoading.Views;
using FFImageLoading.Work;
using TelmeZo.Models;

namespace NorviVio.Adapters.SpreadCarousel
{
    public class SpreadCarouselImageItemViewHolder : RecyclerView.ViewHolder
    {
        SpreadCarouselItem _item;
        View _view;
        ImageViewAsync _imageView;
        Action<SpreadCarouselItem> _itemOnClick;
        IScheduledWork _imgLoadTask;

        public SpreadCarouselImageItemViewHolder(View view, Action<SpreadCarouselItem> itemOnClick) : base(view)
        {
            _view = view;
            _imageView = view.FindViewById<ImageViewAsync>(Resource.Id.IndividualSpreadCarouselImageImage);
            _view.Click += _view_Click;
            _itemOnClick = itemOnClick;
        }

        void _view_Click(object sender, EventArgs e)
        {
            _itemOnClick?.Invoke(_item);
        }

        public void LoadItem(SpreadCarouselItem item)
        {
            // When the holder is recycled, the old item is unhooked and its load cancelled first;
            // otherwise its selection changes and late images would land on the new item's view.
            if (_item != null)
            {
                _item.SelectedChanged -= OnItemSelectedChanged;
                _imgLoadTask?.Cancel();
                _imageView.SetImageDrawable(null);
            }

            _item = item;
            _item.SelectedChanged += OnItemSelectedChanged;

            UpdateSelectedState();

            // The scheduled work is kept so that the next LoadItem can cancel it.
            _imgLoadTask = ImageService.Instance.LoadUrl(_item.ThumbUrl).Into(_imageView);
        }

        public void OnItemSelectedChanged()
        {
            UpdateSelectedState();
        }

        void UpdateSelectedState()
        {
            if (_item.Selected)
            {
                _view.SetBackgroundResource(Resource.Drawable.CarouselItemSelectedBorderDrawable);
            }
            else
            {
                // Resource id 0 removes the border background.
                _view.SetBackgroundResource(0);
            }
        }
    }
}
