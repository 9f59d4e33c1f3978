/*
 * A RecyclerView adapter that lists price history entries, one row each with a date and a
 * formatted price. OnCreateViewHolder inflates the row and applies named label styles to its two
 * text views. The styles come from an applicator resolved through the IoC container. The row is
 * then wrapped in a PriceHistoryItemViewHolder, which looks up the same two views again. Binding
 * passes the entry at the position to the holder, which writes the date text and the
 * currency-formatted price.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.ProductPage
{
    public class PriceHistoryItemAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private readonly Context context;
        private List<PriceHistory> priceHistory = new List<PriceHistory>();
        private readonly IAndroidLabelStyleApplicator labelApplicator;

        public PriceHistoryItemAdapter(Context context, List<PriceHistory> priceHistory)
        {
            // The applicator is resolved once per adapter and reused for every row it creates.
            labelApplicator =  IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();
            this.context = context;
            // The list is stored as given, not copied. Changes made to it elsewhere show after the
            // adapter is notified.
            this.priceHistory = priceHistory;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only the upper bound is checked. A position at or beyond Count returns and leaves
            // the holder showing its previous entry.
            if (position >= ItemCount) return; //avoid Index out of bounds
            PriceHistoryItemViewHolder vh = (PriceHistoryItemViewHolder) holder;
            vh.InitViewHolder(priceHistory[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.product_page_price_history_item_14, parent, false);

            TextView dateTextView = itemView.FindViewById<TextView>(Resource.Id.PriceHistoryDate);
            TextView priceTextView = itemView.FindViewById<TextView>(Resource.Id.PriceHistoryPrice);

            // Styles are applied once, when the row is created, so recycled rows keep them without
            // any work on bind.
            labelApplicator.ApplyStyle(priceTextView, "PriceHistoryPrice");
            labelApplicator.ApplyStyle(dateTextView, "PriceHistoryDate");

            PriceHistoryItemViewHolder viewHolder = new PriceHistoryItemViewHolder(itemView);
            
            return viewHolder;
        }

        public override int ItemCount
        {
            get { return priceHistory.Count; }
        }

    }

    public class PriceHistoryItemViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        private TextView dateTextView;
        private TextView priceTextView;

        public PriceHistoryItemViewHolder(View itemView) : base(itemView)
        {
            dateTextView = itemView.FindViewById<TextView>(Resource.Id.PriceHistoryDate);
            priceTextView = itemView.FindViewById<TextView>(Resource.Id.PriceHistoryPrice);
        }
        
        public void InitViewHolder(PriceHistory priceHistoryItem)
        {
            dateTextView.Text = priceHistoryItem.Date;
            priceTextView.Text = priceHistoryItem.CurrencyFormattedPrice();
        }
    }
}
