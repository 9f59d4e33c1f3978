/*
 * Supplies the option rows for one filter category to a RecyclerView, in one of two modes.
 * Normally the rows are the FilterOptions of the SearchFilters entry at CategoryPosition, read
 * live from the view model. When IsBrands is set, they come from a private brand list that only
 * SetBrandsData replaces, and row 0 becomes a search bar whose text is that first option's Value.
 * Changing IsBrands or CategoryPosition does not notify the RecyclerView here.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Interfaces;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.TabbedFilters
{
    public class FilterOptionsAdapter : RecyclerView.Adapter
    {
        public SearchFilterViewModel ViewModel;
        private List<FilterOption> brandFilterOptions;
        public int CategoryPosition;
        public bool IsBrands;
        private IRecyclerViewClickListener itemListener;

        public FilterOptionsAdapter(SearchFilterViewModel viewModel, IRecyclerViewClickListener itemListener)
        {
            ViewModel = viewModel;
            this.itemListener = itemListener;
            CategoryPosition = 0;
            brandFilterOptions = new List<FilterOption>();
        }

        public override int ItemCount
        {
            get
            {
                if (!IsBrands) return ViewModel.SearchFilters?.ElementAtOrDefault(CategoryPosition)?.FilterOptions?.Count ?? 0;
                return brandFilterOptions?.Count ?? 0;
            }
        }

        public override int GetItemViewType(int position)
        {
            // Only the brand list reserves position 0 for the search bar; type 3 maps to
            // SearchBarViewHolder and type 2 to an ordinary option row.
            if (position == 0 && IsBrands)
            {
                return 3;
            }

            return 2;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case 2:
                    return new OptionViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter_individual, parent, false), itemListener);
                case 3:
                    return new SearchBarViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter_search_bar, parent, false), itemListener);
                default:
                    return new BaseTabbedFilterViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_filter_individual, parent, false), itemListener);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Out-of-range positions or missing lists yield a null filter through
            // ElementAtOrDefault instead of throwing.
            var filter = IsBrands ? brandFilterOptions?.ElementAtOrDefault(position) :  ViewModel?.SearchFilters?.ElementAtOrDefault(CategoryPosition)?.FilterOptions?.ElementAtOrDefault(position);
            if (holder is OptionViewHolder viewHolder)
            {
                viewHolder.UpdateUI(filter, ViewModel.ShouldShowMaxNotification);
            }
            else if(holder is SearchBarViewHolder barViewHolder)
            {
                // The search bar shows the Value of the option at position 0, or null when that
                // option is missing.
                barViewHolder.UpdateSearchTerm(filter?.Value);
            }
        }

        public void SetBrandsData(List<FilterOption> newBrandFilterOptions)
        { 
            // The diff is calculated before Clear so it compares the old contents with the new
            // ones. The same list instance is then refilled in place and the changes dispatched,
            // so the RecyclerView receives item-level insert, remove and move notices instead of a
            // full reload.
            var diffResult = AndroidX.RecyclerView.Widget.DiffUtil.CalculateDiff(new BrandListDiffCallback(brandFilterOptions, newBrandFilterOptions));
            brandFilterOptions.Clear();
            brandFilterOptions.AddRange(newBrandFilterOptions);
            diffResult.DispatchUpdatesTo(this);
        }

    }
}
