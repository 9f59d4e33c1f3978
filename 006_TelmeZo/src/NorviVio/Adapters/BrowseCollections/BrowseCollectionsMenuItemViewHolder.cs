/*
 * Wraps one menu cell: a label with a custom font and a selection indicator image. A tap on the
 * label calls back with idx. The adapter overwrites idx on every bind, so a recycled cell reports
 * its current position.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using NorviVio.Platform.Controls;
using Android.Widget;

namespace NorviVio.Adapters.BrowseCollections
{
    public class BrowseCollectionsMenuItemViewHolder : RecyclerView.ViewHolder
    {
        public TextViewWithCustomFont ItemNameView;
        public ImageView SelectionIndicator;
        public int idx;

        protected BrowseCollectionsMenuItemViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        public BrowseCollectionsMenuItemViewHolder(View itemView, ItemClickCallback itemClick) : base(itemView)
        {
            ItemNameView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.cell_collections_menu_name);
            // The label starts with the thin font; binding switches the selected cell to the
            // medium font.
            ItemNameView.SetCustomFont("Fonts/AzoSans-Thin.otf");
            ItemNameView.Click += (object s, EventArgs e) => { itemClick(idx); };

            SelectionIndicator = itemView.FindViewById<ImageView>(Resource.Id.cell_collections_menu_selectioindicator);
        }

        public delegate void ItemClickCallback(int selectedItemIdx);
    }
}
