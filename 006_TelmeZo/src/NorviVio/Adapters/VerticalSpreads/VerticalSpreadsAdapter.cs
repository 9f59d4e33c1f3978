/*
 * Binds a list of SpreadCarouselItem entries to image, header or footer holders, chosen in
 * GetItemViewType from each item's Type and from whether the footer applies. SetItems supplies the
 * list and the welvalin department, and UpdateDisplay supplies size, fullscreen, grid and
 * orientation state. Both call NotifyDataSetChanged, so every visible holder is rebound with the
 * new values. OnBindViewHolder passes that shared state down to each holder, and OnViewRecycled
 * clears image holders so that recycled rows show no stale picture.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using NorviVio.Fragments.VerticalSpreads;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Orientation = Android.Content.Res.Orientation;

namespace NorviVio.Adapters.VerticalSpreads
{
    /// <summary>
    /// Adapter for the vertical catalogue list: story headers for Divider items, images for other
    /// items, and a welvalin-department footer that is only shown in list view.
    /// </summary>
    public class VerticalSpreadsAdapter : RecyclerView.Adapter
    {
        public override int ItemCount
        {
            get
            {
                // The last item is assumed to be the EndDepartment entry. It is dropped from the
                // count in grid view or when there is no welvalin department, so it only ever binds as
                // the footer.
                var count = spreadItems.Count;

                if (isGridview || string.IsNullOrWhiteSpace(welvalinDepartment))
                {
                    count--;
                }

                return count;
            }
        }
        private const string StoryHeader = "{0} ({1})";
        /// <summary>
        /// Width, height, fullscreen, grid mode and orientation come from UpdateDisplay and reach
        /// the holders on every bind.
        /// </summary>
        private int width;
        private int height;
        private bool isFullscreen;
        private bool isGridview;
        private string welvalinDepartment;
        private Orientation orientation;
        private IList<SpreadCarouselItem> spreadItems = new List<SpreadCarouselItem>();
        private readonly ISpreadTouchListener spreadTouchListener;
        /// <summary>
        /// Given once at construction and passed only to newly created image holders.
        /// </summary>
        private readonly int filterHeight;

        public VerticalSpreadsAdapter(ISpreadTouchListener spreadTouchListener, int width, int height, int filterHeight)
        {
            this.spreadTouchListener = spreadTouchListener;
            this.width = width;
            this.height = height;
            this.filterHeight = filterHeight;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is VerticalSpreadsImageViewHolder)
            {
                var item = spreadItems.ElementAt(position);

                // Article items get an aspect ratio derived from their image URL; other items use
                // the holder's default of 1.48.
                if (item.Type == ItemType.Article)
                {
                    var aspectRatio = SpreadsPhoneViewModel.CalculateImageAspectRatio(item.ImageUrl, true);
                    ((VerticalSpreadsImageViewHolder)holder).UpdateDisplay(width, height, isFullscreen, isGridview, aspectRatio);
                }
                else
                {
                    ((VerticalSpreadsImageViewHolder)holder).UpdateDisplay(width, height, isFullscreen, isGridview);
                }

                ((VerticalSpreadsImageViewHolder)holder).SetItem(item);
            }
            else if (holder is VerticalSpreadsHeaderViewHolder)
            {
                // A header shows the story name of the Divider item at this position; a null item
                // yields a null name.
                var storyName = spreadItems.ElementAt(position)?.StoryName;
                ((VerticalSpreadsHeaderViewHolder)holder).Setup(storyName, isGridview);
            }
            else if (holder is VerticalSpreadsFooterViewHolder)
            {
                ((VerticalSpreadsFooterViewHolder)holder).Setup(welvalinDepartment, orientation);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder holder;

            if (viewType == (int)VerticalSpreadsViewType.Item)
            {
                holder = new VerticalSpreadsImageViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.IndividualVerticalSpreadsImageItem, parent, false), spreadTouchListener, width, height, filterHeight);
            }
            else if (viewType == (int)VerticalSpreadsViewType.Header)
            {
                holder = new VerticalSpreadsHeaderViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.IndividualVerticalSpreadsHeaderItem, parent, false), spreadTouchListener);
            }
            else
            {
                // Any view type other than Item or Header is built as the footer.
                holder = new VerticalSpreadsFooterViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.IndividualVerticalSpreadsFooterItem, parent, false), spreadTouchListener);
            }

            return holder;
        }

        public override int GetItemViewType(int position)
        {
            VerticalSpreadsViewType viewType;
            // The footer check comes first so that the EndDepartment entry never becomes an image
            // row; otherwise Divider items become headers and all other types become images.
            if (IsFooterItem(position))
            {
                viewType = VerticalSpreadsViewType.Footer;
            }
            else
            {
                viewType = spreadItems.ElementAt(position).Type == ItemType.Divider ? VerticalSpreadsViewType.Header : VerticalSpreadsViewType.Item;
            }

            return (int)viewType;
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            // Cancels the pending image load and clears the drawable before the holder is reused.
            if (holder is VerticalSpreadsImageViewHolder)
            {
                ((VerticalSpreadsImageViewHolder)holder).UnsetItem();
            }

            base.OnViewRecycled(holder);
        }

        public void SetItems(IList<SpreadCarouselItem> spreadItems, string welvalinDepartment = null)
        {
            // A null list is replaced with an empty list.
            this.spreadItems = spreadItems ?? new List<SpreadCarouselItem>();
            // A null or whitespace department hides the footer, both here and in ItemCount.
            this.welvalinDepartment = welvalinDepartment;
            NotifyDataSetChanged();
        }

        public void UpdateDisplay(int width, int height, bool isFullscreen, bool isGridview, Orientation orientation)
        {
            this.width = width;
            this.height = height;
            this.isFullscreen = isFullscreen;
            this.isGridview = isGridview;
            // Orientation is read only by the footer holder.
            this.orientation = orientation;

            NotifyDataSetChanged();
        }

        private bool IsFooterItem(int position)
        {
            // Must agree with ItemCount. With five items ending in EndDepartment, a department set
            // and list view, the count is 5 and position 4 is the footer; in grid view the count
            // is 4 and position 4 is never requested.
            return !string.IsNullOrWhiteSpace(welvalinDepartment) && !isGridview && spreadItems.ElementAt(position).Type == ItemType.EndDepartment;
        }
    }
}
