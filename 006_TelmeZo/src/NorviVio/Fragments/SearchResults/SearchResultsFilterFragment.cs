/*
 * Shows search filters as an expandable list. It runs either as a modal panel with a header and
 * footer, or embedded with both hidden. The modal flag passed to the constructor is also stored in
 * Arguments, so OnCreateView can restore it after the fragment is recreated through the
 * parameterless constructor. OnCreateView wires the controls and hands the view model two
 * callbacks, GetResults and NoResults. OnStart renders the filters and renders them again whenever
 * SearchFilters changes, while group expand and collapse events keep ViewModel.ExpandedPanels in
 * step. ApplyFilter copies the chosen filters onto the fragment tagged "SearchResultsFragment"
 * and, when modal, pops the back stack.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorviVio.Adapters.SearchResults;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using BitmapImage = NGraphics.BitmapImage;

namespace NorviVio.Fragments.SearchResults
{
    public class SearchResultsFilterFragment : BaseViewModelFragment<SearchFilterViewModel>
    {
        /// <summary>
        /// Context used to build the adapter. If the parameterless constructor was used,
        /// OnCreateView falls back to the host activity.
        /// </summary>
        private Context context;

        // Header
        private RelativeLayout modalHeader;
        private RelativeLayout modalFooter;
        private ButtonWithCustomFont cancelButton;
        private ButtonWithCustomFont applyButton;
        private TextViewWithCustomFont modalHeaderTextView;
        private TextViewWithCustomFont itemCountText;
        private TextViewWithCustomFont clearAllBtn;
        private ExpandableListView filterList;
        private ImageView closeButton;
        /// <summary>
        /// Resolved in both constructors; converts dp to pixels for the list margin and the
        /// indicator bounds.
        /// </summary>
        private readonly IPixelDIPConverterProvider pixelDIPConverter;

        protected override int LayoutResource => Resource.Layout.layout_search_filter;

        public SearchResultsFilterFragment(Context context, bool isModal = false)
        {
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            this.context = context;
            // IsModal is set on the view model right away and also saved in Arguments, which
            // survive fragment recreation.
            ViewModel.IsModal = isModal;
            var args = new Bundle();
            args.PutBoolean("isModal", isModal);
            Arguments = args;
        }

        public SearchResultsFilterFragment()
        {
            pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            if (context == null)
            {
                context = Activity;
            }
            // When Arguments is null, IsModal keeps whatever value the view model already holds.
            if (Arguments != null)
            {
                ViewModel.IsModal = Arguments.GetBoolean("isModal");
            }

            // The root consumes every touch, so touches on the filter panel do not reach views
            // behind it.
            view.Touch += (sender, touchEventArgs) =>
            {
                touchEventArgs.Handled = true;
            };


            filterList = view.FindViewById<ExpandableListView>(Resource.Id.searchFilterList);
            filterList.Divider = null;
            // Runs after layout, when filterList's Right and MeasuredWidth are known. The handler
            // removes itself, so it runs once per view.
            filterList.ViewTreeObserver.GlobalLayout += PositionExpandableIcon;
            filterList.GroupExpand += FilterItemGroupExpandEvent;
            filterList.GroupCollapse += FilterItemGroupCollapseEvent;
            modalHeader = view.FindViewById<RelativeLayout>(Resource.Id.searchFilterModalHeader);
            modalFooter = view.FindViewById<RelativeLayout>(Resource.Id.searchFilterModalFooter);
            cancelButton = view.FindViewById<ButtonWithCustomFont>(Resource.Id.searchFilterCancelButton);
            applyButton = view.FindViewById<ButtonWithCustomFont>(Resource.Id.searchFilterApplyButton);
            itemCountText = view.FindViewById<TextViewWithCustomFont>(Resource.Id.searchFilterItemCount);
            clearAllBtn = view.FindViewById<TextViewWithCustomFont>(Resource.Id.searchFilterClearFilters);
            modalHeaderTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.searchFilterModalHeaderText);
            closeButton = view.FindViewById<ImageView>(Resource.Id.CloseButton);
            modalHeaderTextView.Translate();
            clearAllBtn.Translate();
            cancelButton.Translate();
            applyButton.Translate();

            // The SVG result is cast straight to BitmapImage, so the provider must return that
            // type or the cast throws.
            var filterBackImageBitmap = (BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BackIconWhite", 147, 41);
            closeButton.SetImageBitmap(filterBackImageBitmap.Bitmap);

            closeButton.Click += CloseButton_Click;

            // Only the modal variant wires Cancel and leaves a 76 dp bottom margin under the list
            // where the modal footer sits. The embedded variant hides the header and footer.
            if (ViewModel.IsModal)
            {
                cancelButton.Click += CancelButton_Click;

                (filterList.LayoutParameters as RelativeLayout.LayoutParams).SetMargins(0, 0, 0, pixelDIPConverter.GetPixelFromDips(76));
            }
            else
            {
                modalHeader.Visibility = ViewStates.Gone;
                modalFooter.Visibility = ViewStates.Gone;
            }

            clearAllBtn.Click += ClearFilters;

            // The view model calls back through these delegates. They are reassigned on each view
            // creation, so they act on the current view's fields.
            ViewModel.GetResults = ApplyFilter;
            ViewModel.NoResults = NoResults;

            return view;
        }

        public void CloseButton_Click(object sender, EventArgs e)
        {
            Activity.OnBackPressed();
        }

        public override void OnStart()
        {
            base.OnStart();
            RenderFilters();

            // Re-renders whenever the view model reports a change to SearchFilters.
            ViewModel.WatchProperty(nameof(SearchFilterViewModel.SearchFilters), () =>
            {
                RenderFilters();
            });
        }

        private void RenderFilters()
        {
            // With no filters loaded, the list is hidden and the item count text is left
            // unchanged.
            if (ViewModel.SearchFilters != null)
            {
                itemCountText.Text = $"{ViewModel?.TotalResults} {"Items".Translate()}";

                // The first render creates the adapter. Later renders point the existing adapter
                // at the current ViewModel and refresh it instead of rebuilding it.
                if (filterList.ExpandableListAdapter == null)
                {
                    filterList.SetAdapter(new SearchResultsFilterAdapter(context, this));
                    filterList.RequestLayout();
                }
                else
                {
                    ((SearchResultsFilterAdapter)filterList.ExpandableListAdapter).ViewModel = ViewModel;
                    ((SearchResultsFilterAdapter)filterList.ExpandableListAdapter).NotifyDataSetChanged();
                }

                filterList.Visibility = ViewStates.Visible;
            }
            else
            {
                filterList.Visibility = ViewStates.Gone;
            }
        }

        private void PositionExpandableIcon(object sender, EventArgs e)
        {
            filterList.ViewTreeObserver.GlobalLayout -= PositionExpandableIcon;

            // SetIndicatorBoundsRelative is used on API 18 and later, and SetIndicatorBounds below
            // that. Both set the left bound to Right minus 30 dp and the right bound to
            // MeasuredWidth. For example, at 3x density with Right and width both 1080 px, the
            // bounds are 990 to 1080.
            if ((int)Android.OS.Build.VERSION.SdkInt < 18)
            {
                filterList.SetIndicatorBounds(filterList.Right - pixelDIPConverter.GetPixelFromDips(30), filterList.MeasuredWidth);
            }
            else
            {
                filterList.SetIndicatorBoundsRelative(filterList.Right - pixelDIPConverter.GetPixelFromDips(30), filterList.MeasuredWidth);
            }
        }

        private void FilterItemGroupExpandEvent(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            // ExpandedPanels holds filter names, not positions, and the Contains check keeps each
            // name at most once.
            var filterName = ViewModel.SearchFilters[e.GroupPosition].Name;
            if (!ViewModel.ExpandedPanels.Contains(filterName))
            {
                ViewModel.ExpandedPanels.Add(filterName);
            }
        }

        private void FilterItemGroupCollapseEvent(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            // The bounds check ensures a group position past the end of the current filter list is
            // ignored.
            if (ViewModel.SearchFilters != null && ViewModel.SearchFilters.Count > e.GroupPosition)
            {
                var filterName = ViewModel.SearchFilters[e.GroupPosition].Name;
                if (ViewModel.ExpandedPanels.Contains(filterName))
                {
                    ViewModel.ExpandedPanels.Remove(filterName);
                }
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Activity.SupportFragmentManager.PopBackStack();
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            ViewModel.ApplySelection();
        }

        private async void ApplyFilter(string apiUrl, bool excludeResults)
        {
            // If no fragment with that tag exists, nothing happens, and a modal panel is not
            // popped.
            var searchResultActivity = (SearchResultsBaseFragment)Activity.SupportFragmentManager.FindFragmentByTag("SearchResultsFragment");

            if (searchResultActivity != null)
            {
                searchResultActivity.ViewModel.ClearResults();
                searchResultActivity.ViewModel.SearchFilters = ViewModel.SearchFilters;
                searchResultActivity.UpdateFilterOptionButton();

                // The modal panel closes itself after applying; the embedded one stays visible.
                if (ViewModel.IsModal)
                {
                    Activity.SupportFragmentManager.PopBackStack();
                }
            }
        }

        private void NoResults()
        {
            // A Java RuntimeException thrown while showing the toast is caught so the callback
            // never fails.
            try
            {
                Toast.MakeText(Activity, "No results, try another search", ToastLength.Short).Show();
            }
            catch (Java.Lang.RuntimeException)
            {
                // Swallow this because Toast does not matter.
            }
        }

        private void ClearFilters(object sender, EventArgs e)
        {
            ViewModel.ClearFilters();
        }
    }
}
