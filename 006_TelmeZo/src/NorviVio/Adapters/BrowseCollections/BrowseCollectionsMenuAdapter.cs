/*
 * Feeds a RecyclerView with one cell per collection name and tracks a single selected index. When
 * a cell is bound, the selected one gets the medium font and the selection bitmap, and every other
 * cell gets the thin font and no indicator. A tap in a cell reports its position to OnClick.
 * OnClick stores the position, rebinds every cell so the old highlight clears, and then invokes
 * the NavSelectionCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using TelmeZo.Models;

namespace NorviVio.Adapters.BrowseCollections
{
	public class BrowseCollectionsMenuAdapter : RecyclerView.Adapter
	{
        public List<Collection> Collections { get; set; } = new List<Collection>();
        /// <summary>
        /// Starts at 0, so the first collection is highlighted until a tap changes it. It is not
        /// range-checked, and a value past the end highlights no cell.
        /// </summary>
        public int SelectedIdx;
        public Bitmap SelectionImage;
        public NavSelectionCallback SelectionCallback;

        public BrowseCollectionsMenuAdapter(NavSelectionCallback callback)
        {
            SelectionCallback = callback;
        }

        public override int ItemCount
        {
            get
            {
                // A null list counts as empty instead of throwing.
                if (Collections == null) return 0;
                return Collections.Count();
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Collections.ElementAt(position);
            // Assumes every holder came from OnCreateViewHolder; any other holder type makes this
            // null and the welvalin line throws.
            var holderItem = holder as BrowseCollectionsMenuItemViewHolder;

            holderItem.ItemNameView.Text = item.Name;
            // Stored on each bind so the holder's click handler reports the position it was last
            // bound to, not the one it had when created.
            holderItem.idx = position;

            if (position == SelectedIdx) // this is the current selected item
            {
                holderItem.ItemNameView.SetCustomFont("Fonts/AzoSans-Medium.otf");
                holderItem.SelectionIndicator.SetImageBitmap(SelectionImage);
            }
            else // not selected
            {
                holderItem.ItemNameView.SetCustomFont("Fonts/AzoSans-Thin.otf");
                holderItem.SelectionIndicator.SetImageBitmap(null);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var test = new BrowseCollectionsMenuItemViewHolder(
                LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cell_brose_collections_menu, parent, false),
                OnClick
            );

            return test;
        }

        public void OnClick(int selectedIdx)
        {
            SelectedIdx = selectedIdx;
            // A full rebind is needed because both the previously selected cell and the new one
            // change appearance. It runs before the callback, so the list is already updated when
            // the callback fires.
            NotifyDataSetChanged();

            NotifyChanged();
        }

        public void NotifyChanged()
        {
            // The callback carries no data, so the new position is only available through
            // SelectedIdx.
            SelectionCallback();
        }

        public delegate void NavSelectionCallback();
    }
}
