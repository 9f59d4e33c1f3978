/*
 * OnCreateView builds two adapters over the same SearchFilterViewModel, with this fragment as
 * their click listener. It also hands the view model two callbacks: GetResults, which loads
 * results into the search results fragment, and NoResults, which shows a toast. OnStart hooks the
 * buttons, watches SearchFilters so each filter reload redraws both lists through RenderFilters,
 * and draws them once; OnStop unhooks the buttons. Taps come back through
 * RecyclerViewClickListener, which picks the action from the kind of view holder that was tapped.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.TabbedFilters;
using NorviVio.Platform.Interfaces;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.SearchResults
{
    /// <summary>
    /// Phone filter panel of the product list: the filter groups on one side and the options of
    /// the group tapped on the other. A tapped option reloads the filters in place with the new
    /// item count; View Results loads the results with the chosen filters and closes the panel.
    /// </summary>
    public class TabbedFilterFragment : BaseViewModelFragment<SearchFilterViewModel>, IRecyclerViewClickListener
    {
        private RecyclerView filterCategoriesRecyclerView;
        private RecyclerView filterOptionsRecyclerView;
        private FilterCategoriesAdapter filterCategoriesAdapter;
        private FilterOptionsAdapter filterOptionsAdapter;
        private Button viewResultsButton;
        private TextView clearAllTextView;
        private ImageView closeButton;
        private View loadingSpinner;

        protected override int LayoutResource => Resource.Layout.TabbedFilterFragment;

        public TabbedFilterFragment()
        {
            // Filters reload in place, so the item count follows each tapped option.
            ViewModel.IsModal = true;
            HidePrimaryNavigation = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // Touches are consumed so they do not reach the results underneath.
            view.Touch += (sender, touchEventArgs) => touchEventArgs.Handled = true;

            filterCategoriesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.FilterCategoriesRecyclerView);
            filterOptionsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.FilterOptionsRecyclerView);
            viewResultsButton = view.FindViewById<Button>(Resource.Id.ViewResultsButton);
            clearAllTextView = view.FindViewById<TextView>(Resource.Id.ClearAllTextView);
            closeButton = view.FindViewById<ImageView>(Resource.Id.CloseButton);
            loadingSpinner = view.FindViewById<View>(Resource.Id.FilterLoadingSpinner);

            filterCategoriesRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            filterOptionsRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));

            filterCategoriesAdapter = new FilterCategoriesAdapter(ViewModel, this);
            filterOptionsAdapter = new FilterOptionsAdapter(ViewModel, this);
            filterCategoriesRecyclerView.SetAdapter(filterCategoriesAdapter);
            filterOptionsRecyclerView.SetAdapter(filterOptionsAdapter);

            clearAllTextView.Text = "Clear All".Translate();

            // These are set each time the view is created, so later callbacks reach this instance.
            ViewModel.GetResults = ApplyFilter;
            ViewModel.NoResults = NoResults;

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            viewResultsButton.Click += ViewResultsButton_Click;
            clearAllTextView.Click += ClearAllTextView_Click;
            closeButton.Click += CloseButton_Click;

            // The watch keeps both lists in step with each reload of SearchFilters, such as after
            // a tapped option or Clear All.
            ViewModel.WatchProperty(nameof(SearchFilterViewModel.SearchFilters), RenderFilters);
            ViewModel.FiltersOpenedEvent();
            // The lists are drawn once here, so they show the current filters without waiting for
            // a change.
            RenderFilters();
        }

        public override void OnStop()
        {
            viewResultsButton.Click -= ViewResultsButton_Click;
            clearAllTextView.Click -= ClearAllTextView_Click;
            closeButton.Click -= CloseButton_Click;

            base.OnStop();
        }

        private void RenderFilters()
        {
            // Posting to the UI thread lets the SearchFilters watch call this from any thread;
            // with no activity attached, nothing is redrawn.
            Activity?.RunOnUiThread(() =>
            {
                loadingSpinner.Visibility = ViewStates.Gone;
                viewResultsButton.Text = ViewModel.ViewResultsTitle;

                // The categories are redrawn first, and the options list then takes the category
                // position they hold, so both lists show the same group.
                filterCategoriesAdapter.UpdateFirstNonStockItemPosition();
                filterCategoriesAdapter.NotifyDataSetChanged();

                int categoryPosition = filterCategoriesAdapter.CategoryPosition;
                filterOptionsAdapter.CategoryPosition = categoryPosition;
                filterOptionsAdapter.IsBrands = IsBrandsCategory(categoryPosition);
                if (filterOptionsAdapter.IsBrands)
                {
                    // Brands are listed under a search bar row, grouped popular first and then
                    // alphabetically.
                    ViewModel.GetSortedBrandFilterOptions();
                    ViewModel.UpdateFilteredBrands(string.Empty, isAndroid: true);
                    filterOptionsAdapter.SetBrandsData(ViewModel.FilteredBrandOptions);
                }
                filterOptionsAdapter.NotifyDataSetChanged();
            });
        }

        /// <summary>
        /// Compares the group's name with "brand" in lower case, so "Brand" or "BRAND" match while
        /// "Brands" does not; a missing list, position or name gives false.
        /// </summary>
        private bool IsBrandsCategory(int position) =>
            ViewModel.SearchFilters?.ElementAtOrDefault(position)?.Name?.ToLower() == "brand";

        /// <summary>
        /// Both adapters call this method; the kind of holder tapped decides the action, and the
        /// position stands for a group, a brand or an option accordingly.
        /// </summary>
        public async void RecyclerViewClickListener(View v, RecyclerView.ViewHolder viewHolder, int position)
        {
            // A holder no longer bound to an adapter position reports a negative one, which is
            // ignored.
            if (position < 0)
            {
                return;
            }

            if (viewHolder is StockViewHolder || viewHolder is NonStockViewHolder)
            {
                // A filter group was tapped: its options are shown.
                filterCategoriesAdapter.CategoryPosition = position;
                ViewModel.FilterTrayExpandedEvent(ViewModel.GetFilterName(position));
                RenderFilters();
                return;
            }

            if (viewHolder is SearchBarViewHolder && v is EditText searchBarEditText)
            {
                // Typing in the brand search bar narrows the brand list.
                ViewModel.UpdateFilteredBrands(searchBarEditText.Text, isAndroid: true);
                filterOptionsAdapter.SetBrandsData(ViewModel.FilteredBrandOptions);
                return;
            }

            if (viewHolder is OptionViewHolder optionViewHolder)
            {
                // The option is looked up in the list the options adapter is drawing: the filtered
                // brand options for the brand group, otherwise the options of the group at the
                // adapter's category position. A missing step at any point gives null, and the tap
                // is then ignored.
                var option = filterOptionsAdapter.IsBrands
                    ? ViewModel.FilteredBrandOptions?.ElementAtOrDefault(position)
                    : ViewModel.SearchFilters?.ElementAtOrDefault(filterOptionsAdapter.CategoryPosition)?.FilterOptions?.ElementAtOrDefault(position);

                if (option != null)
                {
                    optionViewHolder.ShowLoadingSpinner();
                    await ViewModel.FilterSelected(option);
                }
            }
        }

        private void ViewResultsButton_Click(object sender, EventArgs e)
        {
            ViewModel.ApplyFiltersAnalyticsEvent();
            ViewModel.ApplySelection();
        }

        private async void ClearAllTextView_Click(object sender, EventArgs e)
        {
            ViewModel.ClearAllFiltersAnalyticsEvent();
            await ViewModel.ClearFiltersAsync();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            ViewModel.FiltersCancelledEvent();
            Activity.SupportFragmentManager.PopBackStack();
        }

        /// <summary>
        /// Loads the results with the chosen filters in the fragment tagged
        /// "SearchResultsFragment" and closes the panel.
        /// </summary>
        private async void ApplyFilter(string apiUrl, bool excludeResults)
        {
            // PopBackStack only queues the pop, so the results below start reloading while the
            // panel is still being closed.
            var searchResultsFragment = Activity?.SupportFragmentManager.FindFragmentByTag("SearchResultsFragment") as SearchResultsBaseFragment;

            Activity?.SupportFragmentManager.PopBackStack();

            // With no fragment tagged "SearchResultsFragment", the panel still closes but nothing
            // is reloaded.
            if (searchResultsFragment != null)
            {
                // Old results are cleared before the new URL is loaded, and the filter option
                // button is refreshed only once that load has finished.
                searchResultsFragment.ViewModel.ClearResults();
                await searchResultsFragment.ViewModel.GetResultsAsync(apiUrl, source: SourceContextType.FilterMenu);
                searchResultsFragment.UpdateFilterOptionButton();
            }
        }

        private void NoResults()
        {
            // A Java runtime exception from making or showing the toast is swallowed, so a failed
            // message is dropped instead of thrown.
            try
            {
                Toast.MakeText(Activity, "No results, try another search", ToastLength.Short).Show();
            }
            catch (Java.Lang.RuntimeException)
            {
            }
        }
    }
}
