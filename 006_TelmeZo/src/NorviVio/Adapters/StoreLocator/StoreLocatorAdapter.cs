/*
 * Lists store summaries in a RecyclerView, with each branch name in title case and a distance in
 * miles. Each view holder receives the adapter's OnItemClick as a callback. A row tap logs an
 * analytics event and passes the holder's current position back. The adapter then raises ItemClick
 * with that store's BranchId.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorviVio.Adapters.StoreLocator
{
    public class StoreLocatorAdapter : RecyclerView.Adapter
    {
        public event EventHandler<string> ItemClick;

        public List<StoreSummary> storeItems { get; set; } = new List<StoreSummary>();

        public override int ItemCount => storeItems.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) =>
            ((StoreLocatorViewHolder)holder).SetItem(storeItems[position]);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            new StoreLocatorViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.StorelocatorItemView, parent, false), OnItemClick);

        /// <summary>
        /// The position is turned into a BranchId by looking it up in storeItems as the list stands
        /// at tap time.
        /// </summary>
        private void OnItemClick(int itemPosition) => ItemClick(this, storeItems[itemPosition].BranchId);
       
    }

    public class StoreLocatorViewHolder : RecyclerView.ViewHolder
    {
        StoreSummary store;
        Action<int> listner;
        public TextView ItemStoreName { get; private set; }
        public TextView ItemDistance { get; private set; }
        public StoreLocatorViewHolder(View itemView, Action<int> listner) : base(itemView)
        {
            this.ItemStoreName = itemView.FindViewById<TextView>(Resource.Id.ItemStoreName);
            this.ItemDistance = itemView.FindViewById<TextView>(Resource.Id.ItemDistance);
            this.listner = listner;
            itemView.Click += ItemView_Click;
        }

        internal void SetItem(StoreSummary storeSummary)
        {
            store = storeSummary;
            // Lower-casing first lets ToTitleCase recase names that are all capitals, which it
            // would otherwise leave unchanged; for example, "MAIN STREET" becomes "Main Street".
            ItemStoreName.Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(store.BranchName.ToLower());

            // A distance of exactly zero leaves the text blank. Any other value is shown with one
            // decimal, so 3.14 appears as "3.1 mi".
            if (store.Distance != 0)
                ItemDistance.Text = $"{store.Distance:F1} mi";
            else
                ItemDistance.Text = string.Empty;
        }

        private void ItemView_Click(object sender, EventArgs e)
        {
            Analytics.TrackEvent("Store Locator", "Select", "store-locator-map-marker-selected");
            // AdapterPosition is read when the tap happens, so it gives the row the holder is
            // showing now.
            listner(AdapterPosition);
        }
    }
}
