/*
 * Binds a list of PriceHistory entries to rows of an Android list. For each position it inflates
 * the PriceHistoryItem layout and fills one text view with the entry's Date and another with its
 * currency-formatted price. The list passed to the constructor is used directly, so Count and the
 * indexer follow later changes to that list.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.SaleClearance
{
    public class SaleClearancePriceHistoryItemAdapter : BaseAdapter<PriceHistory>
    {
        private List<PriceHistory> priceHistory = new List<PriceHistory>();
        
        public SaleClearancePriceHistoryItemAdapter(List<PriceHistory> priceHistory)
        {
            this.priceHistory = priceHistory;
        }
        
        public override PriceHistory this[int position] => priceHistory[position];

        /// <summary>
        /// GetView overwrites these two fields on every call, so they only refer to the row bound
        /// most recently.
        /// </summary>
        TextView dateTextView;
        
        TextView priceTextView;

        public override int Count => priceHistory.Count;

        /// <summary>
        /// The id is the position itself, so ids describe places in the list and do not stay with a
        /// given entry.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PriceHistoryItem, parent, false);

            dateTextView = view.FindViewById<TextView>(Resource.Id.SaleClearancePriceHistoryItemDate);
            priceTextView = view.FindViewById<TextView>(Resource.Id.SaleClearancePriceHistoryItemPrice);

            dateTextView.Text = priceHistory[position].Date;
            priceTextView.Text = priceHistory[position].CurrencyFormattedPrice();

            return view;
        }
    }
}
