/*
 * Feeds the view model's search filter categories into a RecyclerView, splitting rows into two
 * holder types by whether the view model classifies each filter as a stock filter. Both types
 * inflate the same row layout and differ only in what UpdateUI receives. Stock rows get visibility
 * and max-notification flags from the view model, while other rows get the collapsed flag, the
 * selected CategoryPosition and the cached count of stock filters. Callers set CollapsedView and
 * CategoryPosition directly and then rebind.
 */
using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Interfaces;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.TabbedFilters
{
    public class FilterCategoriesAdapter : RecyclerView.Adapter
    {
        public SearchFilterViewModel ViewModel;
        public Action ShowFilterOptionsRecyclerView;
        public bool CollapsedView;
        public int CategoryPosition;
        /// <summary>
        /// Count of stock filters, taken at construction and on UpdateFirstNonStockItemPosition; it
        /// goes stale if SearchFilters changes without that call.
        /// </summary>
        private int firstNonStockItemPosition;
        private IRecyclerViewClickListener itemListener;

        public FilterCategoriesAdapter(SearchFilterViewModel viewModel, IRecyclerViewClickListener recyclerViewClickListener)
        {
            ViewModel = viewModel;
            itemListener = recyclerViewClickListener;
            UpdateFirstNonStockItemPosition();
        }

        /// <summary>
        /// A null SearchFilters shows an empty list rather than throwing.
        /// </summary>
        public override int ItemCount => ViewModel.SearchFilters?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            // View type 0 means a stock filter and 1 anything else; these values must match the
            // cases in OnCreateViewHolder.
            return ViewModel.IsStockFilter(ViewModel.SearchFilters?.ElementAtOrDefault(position)) ? 0 : 1;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case 0:
                    return new StockViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter_individual, parent, false), itemListener);
                case 1:
                    return new NonStockViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter_individual, parent, false), itemListener);
                default:
                    return new BaseTabbedFilterViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter_individual, parent, false), itemListener);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var searchFilter = ViewModel.SearchFilters?.ElementAtOrDefault(position);
            
            // Holders of any other type are left unbound.
            if (holder is NonStockViewHolder viewHolder)
            {
                viewHolder.UpdateUI(searchFilter, CollapsedView, CategoryPosition, firstNonStockItemPosition);
            }
            else if (holder is StockViewHolder holder1)
            {
                holder1.UpdateUI(searchFilter, CollapsedView, ViewModel.ShouldShowFilter(searchFilter), ViewModel.ShouldShowMaxNotification);
            }
        }

        public void UpdateFirstNonStockItemPosition()
        {
            firstNonStockItemPosition = ViewModel.GetNumberOfStockFilters();
        }
    }
}
