/*
 * Answers section questions from the view model's filtered brand options, using the first
 * character of each brand name as its header.
 */
using System;
using System.Linq;
using NorviVio.Platform.Interfaces;
using TelmeZo.ViewModels;

namespace NorviVio.Adapters.TabbedFilters
{
    public class RecyclerViewSectionCallback : IRecyclerViewSectionCallback
    {
        private SearchFilterViewModel viewModel;

        public RecyclerViewSectionCallback(SearchFilterViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public string GetSectionHeader(int position)
        {
            return viewModel.FilteredBrandOptions?.ElementAtOrDefault(position)?.Name?.FirstOrDefault().ToString() ?? String.Empty;
        }

        public bool IsSection(int position)
        {
            // The first six positions never start a section. From position 6 on, a row starts one
            // when its first letter differs from the previous row's, for example "Nike" after
            // "Mango".
            if (position < 6)
                return false;
            return (viewModel.FilteredBrandOptions != null && position > 0 && viewModel.FilteredBrandOptions.ElementAt(position).Name.First() != viewModel.FilteredBrandOptions.ElementAt(position - 1).Name.First());
        }
    }
}
