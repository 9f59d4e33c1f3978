/*
 * Shows sale and clearance search results on a phone, with a filter drawer hosted next to the
 * results list. The results view is built once and cached in SearchResultsView, so later
 * OnCreateView calls return the same view without repeating the setup. OnCreate subscribes to the
 * view model's InitialLoadComplete event. When that event fires, LoadFilterData passes the results
 * view model to the filter fragment's view model so it can load the filter options. The sort click
 * handler is attached in OnResume and removed in OnPause, so it is live only while the fragment is
 * resumed.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using NorviVio.Platform.Controls;
using TelmeZo.Infrastructure;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.SearchResults
{
    public class SaleClearanceResultsPhoneFragment : SearchResultsBaseFragment
    {
        /// <summary>
        /// Cached root view; once it is non-null, the one-time setup in OnCreateView is skipped.
        /// </summary>
        protected View SearchResultsView;
        /// <summary>
        /// Filter drawer fragment, created on the first view build and reused after that.
        /// </summary>
        private SaleClearanceFilterFragment saleClearanceFilterFragment;
        public override string FragmentNameIdentifier => "SaleClearanceResultsPhoneFragment";

        protected override int LayoutResource => Resource.Layout.layout_search_results_salecategory;

        public override bool Queueable => true;

        protected SaleClearanceResultsPhoneFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public SaleClearanceResultsPhoneFragment()
        { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // LoadFilterData reads saleClearanceFilterFragment, so OnCreateView must have created
            // it before this event fires.
            ViewModel.InitialLoadComplete += LoadFilterData;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Only the first call inflates and wires the view. Later calls return the cached view
            // unchanged.
            if (SearchResultsView == null)
            {
                SearchResultsView = base.OnCreateView(inflater, container, savedInstanceState);

                // Note - when changing the sort items, also change "else if (choice == x...)" in the SearchResultsAdapter
                toolbar = SearchResultsView.FindViewById<ConstraintLayout>(Resource.Id.searchResultSaleClearanceToolbar);

                // The overridden method below chooses the behaviour by app mode.
                AddBackToTopScrollBehaviour(container);

                if (saleClearanceFilterFragment == null)
                {
                    saleClearanceFilterFragment = new SaleClearanceFilterFragment(Context);
                }

                saleClearanceFilterFragment.DrawerIndicatorEnabled = true;

                var transaction = Activity.SupportFragmentManager.BeginTransaction();
                // Replace removes any fragment already in the drawer container before adding this
                // one, so the drawer holds a single filter fragment.
                transaction.Replace(Resource.Id.saleClearanceDrawerFilter, saleClearanceFilterFragment, "SaleClearanceFilterFragment");
                transaction.Commit();
            }

            return SearchResultsView;
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Paired with the removal in OnPause, so repeated resume and pause cycles never stack
            // duplicate handlers.
            sortTextView.Click += SortButton_Click;
        }

        public override void OnPause()
        {
            base.OnPause();
            sortTextView.Click -= SortButton_Click;
            HideKeyboard();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        public async void LoadFilterData()
        {
            // The filter view model builds its options from the current results view model.
            await saleClearanceFilterFragment.ViewModel.LoadData(ViewModel);
        }

        protected override void ApplySort(object sender, int choice)
        {
            base.ApplySort(sender, choice);

            var selectedSort = ViewModel?.SearchConfig?.SearchResultsSortBy.FirstOrDefault(x => x.DisplayName == sortByChoiceArray[choice]);
        }

        protected override void AddBackToTopScrollBehaviour(ViewGroup container)
        {
            // In ClearanceShop mode the container gets a new back-to-top behaviour. The container
            // must use CoordinatorLayout.LayoutParams; otherwise the as cast yields null and
            // setting Behavior throws.
            if (DeviceDetail.Current.Client.AppMode == AppMode.ClearanceShop)
            {
                backToTopScrollingViewBehaviour = new SearchResultsBackToTopScrollingViewBehaviour();
                (container.LayoutParameters as AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.LayoutParams).Behavior = backToTopScrollingViewBehaviour;
            }
            else
            {
                base.AddBackToTopScrollBehaviour(container);
            }
        }
    }
}
