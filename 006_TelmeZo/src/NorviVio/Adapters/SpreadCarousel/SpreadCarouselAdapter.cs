/*
 * Feeds a horizontal carousel of SpreadCarouselItem entries and picks a divider or image view
 * holder from each item's Type. Clicks on image holders pass through OnCarouselItemClick to the
 * callback given to the constructor. Binding gives each image holder its item and an accessibility
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using FFImageLoading;
using FFImageLoading.Work;
using Newtonsoft.Json;
using TelmeZo.Enumerations;
using TelmeZo.Models;

namespace NorviVio.Adapters.SpreadCarousel
{
    public class SpreadCarouselAdapter : RecyclerView.Adapter
    {
        public List<SpreadCarouselItem> Items { get; set; } = new List<SpreadCarouselItem>();
        /// <summary>
        /// Callback for tapped image items; it may be null, because every call goes through
        /// ?.Invoke.
        /// </summary>
        private Action<SpreadCarouselItem> _itemOnClick;

        public SpreadCarouselAdapter(Action<SpreadCarouselItem> itemOnClick)
        {
            _itemOnClick = itemOnClick;
        }

        public override int ItemCount
        {
            get
            {
                return Items.Count;
            }
        }

        public override int GetItemViewType(int position)
        {
            // The enum value serves as the view type, and OnCreateViewHolder casts it back to
            // ItemType.
            return (int) Items[position].Type;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemType = (ItemType) viewType;

            RecyclerView.ViewHolder vh = null;

            switch (itemType)
            {
                case ItemType.Divider:
                    vh = new SpreadCarouselDividerItemViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.IndividualSpreadCarouselDividerItem, parent, false));
                    break;
                // Any type other than Divider gets an image holder, which is wired to forward its
                // clicks to OnCarouselItemClick.
                default:
                    vh = new SpreadCarouselImageItemViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.IndividualSpreadCarouselImageItem, parent, false), OnCarouselItemClick);
                    break;
            }

            return vh;
        }

        public void OnCarouselItemClick(SpreadCarouselItem item)
        {
            _itemOnClick?.Invoke(item);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Divider holders show no item data, so only image holders are filled here.
            if (holder is SpreadCarouselImageItemViewHolder)
            {
                var imageHolder = holder as SpreadCarouselImageItemViewHolder;

                imageHolder.LoadItem(Items.ElementAtOrDefault(position));

                // The first item names the whole collection and later items are numbered from one,
                // so position 2 of "Spring" reads "Image 3 of Spring".
                if (position != 0)
                {
                    imageHolder.ItemView.ContentDescription = $"Image {position + 1} of {Items[position].CollectionName}";
                }
                else
                {
                    imageHolder.ItemView.ContentDescription = Items[position].CollectionName + " Collection";
                }
            }
        }
    }
}
