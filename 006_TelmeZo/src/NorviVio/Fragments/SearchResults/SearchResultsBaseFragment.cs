/*
 * Shows search results as a grid for a SearchViewModel and keeps the surrounding controls in step
 * with the view model: loading spinner, empty-results text, record count, title, sort dialog,
 * filter indicator, back-to-top button and an optional quick-filter banner. OnCreateView builds
 * the view only once, caching it in mainView, and wires scroll listeners, the grid layout manager
 * and the adapter. OnStart then refreshes data, applies the status-driven UI state and registers
 * watchers, so later changes to SearchTitle, SearchResults and Status redraw the screen. OnResume
 * and OnPause attach and detach the back-to-top handlers as a pair, and the column count is
 * loaded, applied and saved per orientation through the view model. Sorting and quick-filter taps
 * both clear results and start a new GetResultsAsync call with a different URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using NorviVio.Adapters.Common;
using NorviVio.Adapters.SearchResults;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Infrastructure;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using SearchResultsColumnLayout = TelmeZo.Enumerations.SearchResultsColumnLayout;
using Orientation = Android.Content.Res.Orientation;

namespace NorviVio.Fragments.SearchResults
{
    public abstract class SearchResultsBaseFragment : BaseViewModelFragment<SearchViewModel>
    {
        public override string FragmentNameIdentifier => "SearchResultsFragment";
        /// <summary>
        /// Sent in a NavigationHighlightMessage on every OnStart; OnStop sends null in its place.
        /// </summary>
        public Department ResultsCreatedFromDepartment { get; set; }

        public override string Title => "Search Results";

        /// <summary>
        /// Latching flag: the setter only accepts a change from false to true. Once a refresh sees
        /// an SBCCategoryArea result, later assignments of false are ignored for the life of this
        /// instance.
        /// </summary>
        public bool isSBC
        {
            get => _isSBC;
            set
            {
                if (_isSBC == false && value == true)
                {
                    _isSBC = value;
                }
            }
        }

        private int toolBarAndTitleHeight = 150;

        /// <summary>
        /// The three header heights are in dips, not pixels. RecyclerViewPaddingTop returns one of
        /// them and callers pass it through pixelDIPConverter before using it as padding.
        /// </summary>
        private int SBCTitleHeaderHeight = 30;

        private int clearanceHeaderHeight = 100;

        private int defaultHeaderHeight = 86;

        /// <summary>
        /// Both services are resolved from the IoC container when the fragment instance is
        /// constructed, not when the view is created.
        /// </summary>
        private readonly IPixelDIPConverterProvider pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
        private readonly IAnalyticsService _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();

        protected string FragmentReference;

        protected ConstraintLayout toolbar;

        protected ImageView sortBackground;

        protected ImageView filterBackground;

        protected TextView sortTextView;

        protected TextView filterTextView;

        protected ImageView sortIndicator;

        protected ImageView filterIndicator;

        protected ImageButton backToTopButton;

        protected ImageButton tabletFilterButton;

        protected TextViewWithCustomFont recordCount;

        protected TextViewWithCustomFont categoryTitle;

        /// <summary>
        /// Only used by SetUIState, and only when non-null. The base AddBackToTopScrollBehaviour
        /// hook is empty, so this stays null unless a derived class assigns it.
        /// </summary>
        protected SearchResultsBackToTopScrollingViewBehaviour backToTopScrollingViewBehaviour;

        protected BitmapDrawable searchResultOneColumnIconImage;

        protected BitmapDrawable searchResultTwoColumnIconImage;

        protected BitmapDrawable searchResultThreeColumnIconImage;

        protected WelvalinLoadingSpinnerView resultsLoadingView;

        protected TextViewWithCustomFont noRecordsText;

        protected RelativeLayout infinateFooter;

        protected RecyclerView searchResultsRecyclerView;

        protected LinearLayout quickFiltersLinearLayout;

        protected SearchResultsAdapter searchResultsAdapter;

        protected SingleChoiceDialogFragment sortDialog;

        /// <summary>
        /// Holds the display names from SearchConfig.SearchResultsSortBy in the same order, so an
        /// index chosen in the dialog maps back to a sort option by name.
        /// </summary>
        protected string[] sortByChoiceArray;

        protected string sortBySelectedDisplayName;

        /// <summary>
        /// Index of the option flagged Selected in sortByChoiceArray. Array.IndexOf gives -1 when
        /// no option is flagged, and the else branch of DataRefresh resets it to 0.
        /// </summary>
        protected int sortBySelectedIndex;

        /// <summary>
        /// Raises the events that fade the back-to-top button in and out. Its handlers are attached
        /// in OnResume and removed in OnPause.
        /// </summary>
        protected TimeElapsedRecyclerViewOnScrollListener timeElapsedListener;

        /// <summary>
        /// Recorded in OnPause and compared in OnResume. It starts as null, which never equals a
        /// real orientation, so the first OnResume always reloads and applies the saved column
        /// layout.
        /// </summary>
        protected Orientation? lastKnownOrientation = null;

        /// <summary>
        /// Cached root view. A fragment coming back from the back stack gets the same view and
        /// wiring, and views are not looked up again.
        /// </summary>
        protected View mainView = null;

        /// <summary>
        /// Keeps repeated scroll events from restarting the fade animation. Only a real change
        /// between shown and hidden animates.
        /// </summary>
        private bool isBackToTopShown;

        /// <summary>
        /// Filled lazily from the recycler by ScrollToTop or SetColumnLayout and cast to
        /// GridLayoutManager. It is not set in OnCreateView.
        /// </summary>
        private GridLayoutManager layoutManager;

        protected SearchResultsBaseFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected SearchResultsBaseFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (mainView == null)
            {
                mainView = base.OnCreateView(inflater, container, savedInstanceState);

                // Any exception during setup is caught and turned into a
                // ContentChurnDetectedMessage. The partly wired mainView is still cached and
                // returned.
                try
                {
                    resultsLoadingView = mainView.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.SearchResultsLoadingView);

                    noRecordsText = mainView.FindViewById<TextViewWithCustomFont>(Resource.Id.noResultsText);

                    infinateFooter = mainView.FindViewById<RelativeLayout>(Resource.Id.infinateFooter);

                    sortTextView = mainView.FindViewById<TextView>(Resource.Id.sortButtonText);

                    recordCount = mainView.FindViewById<TextViewWithCustomFont>(Resource.Id.resultsPageTotalRecordsView);

                    categoryTitle = mainView.FindViewById<TextViewWithCustomFont>(Resource.Id.categoryNameText);

                    noRecordsText.Translate();

                    sortTextView.Translate();

                    backToTopButton = mainView.FindViewById<ImageButton>(Resource.Id.imageButtonBackToTop);
                    backToTopButton.SetImageResource(Resource.Drawable.BackToTopIconV4);
                    // Starts fully transparent; ShowBackToTopEvent fades it to alpha 1 once the
                    // scroll listener signals.
                    backToTopButton.Alpha = 0;

                    searchResultsRecyclerView = mainView.FindViewById<RecyclerView>(Resource.Id.searchResultsRecyclerView);
                    // Turning off clipping to padding lets rows scroll under the top header
                    // padding that SetUIState and DataRefresh apply, instead of being cut off at
                    // the padding edge.
                    searchResultsRecyclerView.SetClipChildren(false);
                    searchResultsRecyclerView.SetClipToPadding(false);

                    // SetColumnLayout replaces this manager's span count with the saved layout a
                    // few steps later.
                    var layoutManager = new SearchGridLayoutManager(Activity, 2, 1, false);

                    timeElapsedListener = new TimeElapsedRecyclerViewOnScrollListener(layoutManager, 3000, pixelDIPConverter.GetPixelFromDips(600f));

                    // The quick-links container is optional in the inflated layout. If it is
                    // absent, quickLinksIsInView stays false and all banner and quick-filter code
                    // is skipped.
                    quickLinksContainer = mainView.FindViewById<LinearLayout>(Resource.Id.QuickLinksContainer);

                    if (quickLinksContainer != null)
                    {
                        quickLinksIsInView = true;
                        quickLinksDescription = mainView.FindViewById<TextViewWithCustomFont>(Resource.Id.quickLinksDescription);
                        quickFilterRecyclerView = mainView.FindViewById<RecyclerView>(Resource.Id.QuickLinksRecyclerView);
                        quickFiltersLinearLayout = mainView.FindViewById<LinearLayout>(Resource.Id.QuickFiltersLayout);

                        quickFilterOnScrollListener = new QuickFilterOnScrollListener();
                        quickFilterOnScrollListener.QuickLinksContainer = quickLinksContainer;
                        // Starts at 0 until the first global layout pass, when
                        // SetMarginAndPaddingForQuickLinks sets it to twice the container height.
                        quickFilterOnScrollListener.orginalHeight = 0;
                        searchResultsRecyclerView.AddOnScrollListener(quickFilterOnScrollListener);

                        quickFilterTrayOnScrollListener = new QuickFilterTrayOnScrollListener();
                        quickFilterTrayOnScrollListener.LinearContainer = quickFiltersLinearLayout;
                        quickFilterTrayOnScrollListener.QuickLinksContainer = quickFilterRecyclerView;
                        searchResultsRecyclerView.AddOnScrollListener(quickFilterTrayOnScrollListener);
                        quickLinksHeightListener = quickLinksContainer.ViewTreeObserver;

                        // A ViewTreeObserver can become dead, so the handler is only added to a
                        // live one. It then runs on every layout pass.
                        if (quickLinksHeightListener.IsAlive == true)
                        {
                            quickLinksHeightListener.GlobalLayout += SetMarginAndPaddingForQuickLinks;
                        }
                    }

                    searchResultsRecyclerView.AddOnScrollListener(timeElapsedListener);

                    searchResultsRecyclerView.SetLayoutManager(layoutManager);

                    // This blocks the UI thread until the saved column layout for the current
                    // orientation has loaded. SetColumnLayout on the welvalin line reads
                    // ViewModel.ColumnLayout, so it must not run before the load finishes.
                    Task.Run(async () => { await ViewModel.LoadColumnLayout(Resources.Configuration.Orientation == Orientation.Landscape ? TelmeZo.Enumerations.Orientation.Landscape : TelmeZo.Enumerations.Orientation.Portrait); }).Wait();

                    // SetColumnLayout also saves the layout back and asks the adapter to rebind.
                    // The adapter is only created on the next line, so that notify call finds it
                    // null at this point.
                    SetColumnLayout(ViewModel.ColumnLayout);

                    // The adapter receives this fragment as well as the context; SetUIState later
                    // hands it the view model.
                    searchResultsAdapter = new SearchResultsAdapter(container.Context, this);
                    searchResultsRecyclerView.SetAdapter(searchResultsAdapter);

                    // The banner needs both the SearchBanners feature and the quick-links views in
                    // the layout. With only the views present, the strip is hidden.
                    if (ClientSession.Current.FeatureIncluded("SearchBanners") && quickLinksIsInView)
                    {
                        InitQuickLinks();
                    }
                    else
                    {
                        if (quickLinksIsInView)
                        {
                            SetQuickLinksFeatureVisibilty(false);
                        }
                    }

                    // Lets the view model close this screen by popping the fragment back stack.
                    ViewModel.RemoveFromBackStack = new Action(RemoveFragmentFromBackStack);
                }
                catch (Exception)
                {
                    // The message is published without awaiting, so the view is returned straight
                    // away.
                    MessageHub.Current.PublishAsync(new ContentChurnDetectedMessage(this));
                }
            }

            return mainView;
        }

        /// <summary>
        /// Gives the quick-filter strip its SmoothLinearLayoutManager. It is only called from
        /// OnCreateView when the banner feature is on and the strip exists.
        /// </summary>
        private void InitQuickLinks()
        {
            RecyclerView.LayoutManager layoutManager = new SmoothLinearLayoutManager(Context, 0, false, 150);
            quickFilterRecyclerView.SetLayoutManager(layoutManager);
        }

        /// <summary>
        /// Runs on each global layout pass of the quick-links container. If the container grew
        /// since the last recorded height (for example from 0 to 120 px) while the description is
        /// closed, quickLinksLoaded becomes true; nothing here sets it back to false.
        /// </summary>
        public void SetMarginAndPaddingForQuickLinks(object sender, EventArgs e)
        {
            if (quickLinksContainer.Height >= quickLinksContainerHeight && quickLinksContainer.Height > quickLinksContainerHeight)
            {
                if (quickLinksDescriptionOpen == false)
                {
                    quickLinksLoaded = true;
                }
            }

            // Example: a 120 px container gives the scroll listener an orginalHeight of 240.
            quickFilterOnScrollListener.orginalHeight = quickLinksContainer.Height * 2;

            quickLinksContainerHeight = quickLinksContainer.Height;
        }

        /// <summary>
        /// Jumps the grid to item 0 and resets the quick-filter tray's slide offset so the tray is
        /// fully shown again.
        /// </summary>
        public void ScrollToTop()
        {
            if (layoutManager == null)
            {
                layoutManager = (GridLayoutManager)searchResultsRecyclerView.GetLayoutManager();
            }

            layoutManager.ScrollToPosition(0);
            if (quickFiltersLinearLayout != null) quickFiltersLinearLayout.TranslationY = 0;
        }

        /// <summary>
        /// Builds a new adapter on each call from the current banner quick filters, which may be
        /// null, and refreshes title, description and record count. The strip is shown only when
        /// QuickFilters is non-null.
        /// </summary>
        private void SetQuickLinksRecyclerAdapter()
        {
            quickFiltersAdapter = new QuickFiltersBarAdapter(ViewModel?.Search?.SearchResults?.BannerContent?.QuickFilters);
            quickFilterRecyclerView.SetAdapter(quickFiltersAdapter);
            quickFiltersAdapter.QuickFilterCallback = (url, quickFilter) =>
            {
                var searchBannerGaEvent = ViewModel.CreateSearchBannerGaEvent(quickFilter.Title, quickFilter.FilterUrl);
                ViewModel.SendSearchBannerGaEvent(searchBannerGaEvent);
                ViewModel.SendSearchBannerFirebaseEvent(quickFilter.Title);

                // A quick filter tap resets the banner position and clears the current results
                // before starting a new search. The filter button is updated when that task
                // finishes, on the UI thread.
                quickLinksContainer.TranslationY = 0;
                ViewModel.ClearResults();
                ViewModel.GetResultsAsync(url, false, SearchType.Keyword, SourceContextType.QuickFilter).ContinueWith(arg => Activity?.RunOnUiThread(() => UpdateFilterOptionButton())).ConfigureAwait(false);
            };

            // The keyword first typed wins over the header term; HeaderSearchTerm is used only
            // when InitialKeyword is null.
            categoryTitle.Text = ViewModel.InitialKeyword ?? ViewModel?.HeaderSearchTerm;
            quickLinksDescription.Text = ViewModel?.Search?.SearchResults?.BannerContent?.ContentText;
            recordCount.Text = ViewModel.HeaderRecordCount;

            SetQuickLinksFeatureVisibilty(ViewModel?.Search?.SearchResults?.BannerContent?.QuickFilters != null);
        }

        /// <summary>
        /// Expands or collapses the banner description and records the new state in
        /// quickLinksDescriptionOpen. Expanding also paints the container white.
        /// </summary>
        private void ToggleQuickLinksDescription(object sender, EventArgs e)
        {
            if (quickLinksDescriptionOpen == true)
            {
                CollapseAnimation.Collapse(quickLinksDescription);
                quickLinksDescriptionOpen = false;
            }
            else
            {
                quickLinksContainer.SetBackgroundColor(Android.Graphics.Color.White);
                ExpandAnimation.Expand(quickLinksDescription);
                quickLinksDescriptionOpen = true;
            }
        }

        /// <summary>
        /// Whatever the argument, the description is collapsed to Gone and marked closed. Only the
        /// strip and its tray follow the flag, and Gone removes them from layout entirely.
        /// </summary>
        public void SetQuickLinksFeatureVisibilty(bool visibilityBool)
        {
            var visibility = visibilityBool ? ViewStates.Visible : ViewStates.Gone;
            quickLinksDescriptionOpen = false;
            quickLinksDescription.Visibility = ViewStates.Gone;
            quickFilterRecyclerView.Visibility = visibility;
            quickFiltersLinearLayout.Visibility = visibility;
        }

        /// <summary>
        /// Order matters here. DataRefresh(true) may hide an empty banner, SetUIState applies the
        /// current Status, and only then do the watchers start reacting to later changes.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            DataRefresh(true);
            SetUIState();
            InitWatchers();

            MessageHub.Current.PublishAsync(new NavigationHighlightMessage(ResultsCreatedFromDepartment));
        }

        public override void OnStop()
        {
            base.OnStop();

            MessageHub.Current.PublishAsync(new NavigationHighlightMessage(null));
        }

        /// <summary>
        /// Removes exactly the handlers OnResume adds, so pause and resume cycles do not stack
        /// duplicate back-to-top handlers.
        /// </summary>
        public override void OnPause()
        {
            timeElapsedListener.TimeElapsedEvent -= HideBackToTopEvent;
            timeElapsedListener.ThresholdOutEvent -= HideBackToTopEvent;
            timeElapsedListener.ThresholdInEvent -= ShowBackToTopEvent;

            backToTopButton.Click -= BackToTopButton_Click;

            lastKnownOrientation = Resources.Configuration.Orientation;

            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Restarts the image-load count for the timing started on the next line;
            // IncrementImageLoadCount ends it.
            imageLoadCount = 0;

            Analytics.SendStartActionEventToMPulse("SearchResults");

            timeElapsedListener.TimeElapsedEvent += HideBackToTopEvent;
            timeElapsedListener.ThresholdOutEvent += HideBackToTopEvent;
            timeElapsedListener.ThresholdInEvent += ShowBackToTopEvent;

            backToTopButton.Click += BackToTopButton_Click;

            // True on the first resume and whenever the device rotated while paused; the layout
            // saved for the new orientation is then loaded and applied.
            if (lastKnownOrientation != Resources.Configuration.Orientation)
            {
                Task.Run(async () => { await ViewModel.LoadColumnLayout(Resources.Configuration.Orientation == Orientation.Landscape ? TelmeZo.Enumerations.Orientation.Landscape : TelmeZo.Enumerations.Orientation.Portrait); }).Wait();

                SetColumnLayout(ViewModel.ColumnLayout);
            }
        }

        /// <summary>
        /// Static, so the count is shared by every instance of this fragment type, not kept per
        /// screen.
        /// </summary>
        private static int imageLoadCount = 0;
        
        /// <summary>
        /// Calls 1 to 3 only count. The fourth call sends the stop event and resets the count to 0,
        /// so a further four loads would send it again.
        /// </summary>
        public static void IncrementImageLoadCount()
        {
            imageLoadCount += 1;

            if (imageLoadCount >= 4)
            {
                Analytics.SendStopActionEventToMPulse();
                imageLoadCount = 0;
            }
        }

        /// <summary>
        /// Landscape adds one column and portrait removes one, within one to three. Two columns in
        /// portrait become three in landscape and go back to two, so a round trip keeps the user's
        /// choice. SetColumnLayout saves the result for the new orientation.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            quickFilterTrayOnScrollListener?.TrayUpdate(searchResultsRecyclerView);

            if (Resources.Configuration.Orientation == Orientation.Landscape)
            {
                if (ViewModel.ColumnLayout == SearchResultsColumnLayout.OneColumn)
                {
                    SetColumnLayout(SearchResultsColumnLayout.TwoColumn);
                }
                else if (ViewModel.ColumnLayout == SearchResultsColumnLayout.TwoColumn)
                {
                    SetColumnLayout(SearchResultsColumnLayout.ThreeColumn);
                }
            }
            else
            {
                if (ViewModel.ColumnLayout == SearchResultsColumnLayout.TwoColumn)
                {
                    SetColumnLayout(SearchResultsColumnLayout.OneColumn);
                }
                else if (ViewModel.ColumnLayout == SearchResultsColumnLayout.ThreeColumn)
                {
                    SetColumnLayout(SearchResultsColumnLayout.TwoColumn);
                }
            }
        }

        /// <summary>
        /// Each watcher runs its handler when the named view model property changes: the title
        /// text, a data refresh, or a full UI state update.
        /// </summary>
        public virtual void InitWatchers()
        {
            ViewModel.WatchProperty(nameof(ViewModel.SearchTitle), () => { UpdateTitle(); });

            ViewModel.WatchProperty(nameof(ViewModel.SearchResults), () =>
            {
                DataRefresh();
            });

            ViewModel.WatchProperty(nameof(ViewModel.Status), () =>
            {
                SetUIState();
            });
        }

        /// <summary>
        /// Requests the next page only when SearchConfig has a WelvalinPage. It passes that page's
        /// ApiUrl with the LoadMore source context and keeps filters.
        /// </summary>
        protected virtual async void LoadMoreResults(object sender, EventArgs e)
        {
            if (ViewModel?.SearchConfig?.WelvalinPage != null)
            {
                await ViewModel.GetResultsAsync(apiUrl: ViewModel.SearchConfig.WelvalinPage.ApiUrl, excludeFilters: false, SearchType.Keyword, SourceContextType.LoadMore);
            }
        }

        /// <summary>
        /// Empty in this class; derived fragments can override it.
        /// </summary>
        protected virtual void AddBackToTopScrollBehaviour(ViewGroup container)
        {
        }

        /// <summary>
        /// A new dialog is built on each click from the current choice list and selected index. Its
        /// two handlers are removed again by ApplySort or SortDialog_CancelSelected, whichever
        /// runs.
        /// </summary>
        protected void SortButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();

            sortDialog = new SingleChoiceDialogFragment(sortByChoiceArray,
                Activity,
                sortBySelectedIndex,
                "Sort Results By".Translate(),
                "OK".Translate(),
                "CANCEL".Translate());

            sortDialog.ChoiceSelected += ApplySort;
            sortDialog.CancelSelected += SortDialog_CancelSelected;

            sortDialog.Show(FragmentManager, "sortButton");
        }

        /// <summary>
        /// Maps the chosen index to a display name, then to the SortBy entry with that name and its
        /// ApiUrl. For example, choice 2 selects the third name in sortByChoiceArray.
        /// </summary>
        protected virtual async void ApplySort(object sender, int choice)
        {
            var sortByChoice = sortByChoiceArray?.ElementAtOrDefault(choice);

            sortDialog.ChoiceSelected -= ApplySort;
            sortDialog.CancelSelected -= SortDialog_CancelSelected;

            var sortBy = ViewModel?.SearchConfig?.SearchResultsSortBy?.FirstOrDefault(x => x.DisplayName == sortByChoice);
            
            var firebaseEvent = new Dictionary<object, object>();

            firebaseEvent.Add("sort_type", sortBy?.DisplayName);
            firebaseEvent.Add("sort_box", "open");

            // The analytics event is sent even when no matching sort option was found; sort_type
            // is then null.
            _analytics.SendEventToFirebase("PLP", firebaseEvent);

            var sortURL = sortBy?.ApiUrl;
            // Without a URL no new search starts and the results stay as they are, but the
            // indicator below is still updated.
            if (!string.IsNullOrWhiteSpace(sortURL))
            {
                ScrollToTop();

                ViewModel.ClearResults();
                await ViewModel.GetResultsAsync(sortURL, false, SearchType.Keyword, SourceContextType.Sort);
            }

            // Index 0 counts as the default sort, so the indicator is hidden for it and shown for
            // any other choice.
            if(sortIndicator!=null) sortIndicator.Visibility = choice == 0 ? ViewStates.Gone : ViewStates.Visible;
        }

        private void SortDialog_CancelSelected(object sender, EventArgs e)
        {
            sortDialog.ChoiceSelected -= ApplySort;
            sortDialog.CancelSelected -= SortDialog_CancelSelected;

            Analytics.TrackEvent("Search Results", "Sort By", "Cancel");
        }

        /// <summary>
        /// Fades the button in over 200 ms on the UI thread. Exceptions, such as Activity being
        /// null after the fragment detaches, are caught and ignored.
        /// </summary>
        protected void ShowBackToTopEvent(object sender, EventArgs e)
        {
            try
            {
                Activity.RunOnUiThread(() =>
                                       {
                                           if (isBackToTopShown == false)
                                           {
                                               isBackToTopShown = true;
                                               backToTopButton.Animate().Alpha(1).SetDuration(200);
                                           }
                                       });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same guard as ShowBackToTopEvent, but fades out over the longer 500 ms.
        /// </summary>
        protected void HideBackToTopEvent(object sender, EventArgs e)
        {
            try
            {
                Activity.RunOnUiThread(() =>
                                       {
                                           if (isBackToTopShown)
                                           {
                                               isBackToTopShown = false;
                                               backToTopButton.Animate().Alpha(0).SetDuration(500);
                                           }
                                       });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Also called with null arguments; the sender and args are not read.
        /// </summary>
        protected void BackToTopButton_Click(object sender, EventArgs e)
        {
            ScrollToTop();

            HideBackToTopEvent(null, null);

            Analytics.TrackEvent("Search Results", "Back To Top", string.Empty);
            
            var props = new Dictionary<string, string>();
            
            // RecyclerView applies ScrollToPosition on the next layout pass, so this position
            // still reflects how far down the user had scrolled.
            props.Add("Scroll Length", layoutManager.FindLastVisibleItemPosition().ToString());

            Analytics.TagEvent("Search Results", "Proceeded Back to Top", props);
        }

        /// <summary>
        /// Rebuilds the screen from ViewModel.Status. Loading and NotDefined show the spinner and
        /// hide the grid; LoadedNoResults shows the empty text; every call also sends a
        /// search-results analytics event.
        /// </summary>
        protected virtual void SetUIState()
        {
            Activity.RunOnUiThread(() =>
            {
                var loading = ViewModel.Status == SearchStatus.Loading || ViewModel.Status == SearchStatus.NotDefined;

                resultsLoadingView.Visibility = loading == true ? ViewStates.Visible : ViewStates.Gone;

                if (noRecordsText != null)
                {
                    noRecordsText.Visibility = ViewModel.Status == SearchStatus.LoadedNoResults ? ViewStates.Visible : ViewStates.Gone;
                }

                Analytics.SendSearchResultsEventToGA(ViewModel.HeaderSearchTerm, ViewModel.Status != SearchStatus.LoadedNoResults);

                searchResultsRecyclerView.Visibility = ViewModel.Status == SearchStatus.Loading || ViewModel.Status == SearchStatus.NotDefined ? ViewStates.Gone : ViewStates.Visible;

                // The adapter reads the view model it is handed here, so this assignment must come
                // before the notify below.
                searchResultsAdapter.SearchViewModel = ViewModel;

                // RecyclerView does not allow adapter notifications while it is computing layout,
                // so the rebind is skipped then. StopScroll halts any fling first.
                if (!searchResultsRecyclerView.IsComputingLayout)
                {
                    searchResultsRecyclerView.StopScroll();
                    Activity.RunOnUiThread(() => searchResultsAdapter.NotifyDataSetChanged());
                }

                UpdateFilterOptionButton();

                if (ClientSession.Current.FeatureIncluded("SearchBanners"))
                {
                    // The 56-dip bottom padding keeps the last row clear of the quick-filter tray.
                    // Without banner filters the bottom padding is 0.
                    if (ViewModel?.Search?.SearchResults?.BannerContent?.QuickFilters != null && quickLinksIsInView)
                    {
                        SetQuickLinksRecyclerAdapter();
                        searchResultsRecyclerView.SetPadding(0, pixelDIPConverter.GetPixelFromDips(RecyclerViewPaddingTop()), 0, pixelDIPConverter.GetPixelFromDips(56f));
                    }
                    else
                    {
                        searchResultsRecyclerView.SetPadding(0, pixelDIPConverter.GetPixelFromDips(RecyclerViewPaddingTop()), 0, 0);
                    }
                }
                else
                {
                    searchResultsRecyclerView.SetPadding(0, pixelDIPConverter.GetPixelFromDips(RecyclerViewPaddingTop()), 0, 0);
                }
            });

            // This runs outside the posted block, right away on the calling thread, possibly
            // before the UI changes above.
            if (backToTopScrollingViewBehaviour != null)
            {
                backToTopScrollingViewBehaviour.SetLayout(backToTopButton);
                backToTopScrollingViewBehaviour.SetLayoutOfBottomQuickFilters(quickFiltersLinearLayout);
            }

        }

        /// <summary>
        /// Does nothing when filterIndicator is null or there are no filters; the banner visibility
        /// below is not touched either.
        /// </summary>
        public void UpdateFilterOptionButton()
        {
            if (filterIndicator != null)
            {
                if (ViewModel?.SearchFilters?.Count() > 0)
                {
                    var priceFilter = ViewModel.SearchFilters.FirstOrDefault(x => x.Name.ToLower() == "price");

                    // A "from" or "to" option on a filter named "price" (any letter case) counts
                    // as active and shows the indicator.
                    var filterHasUnselectedVals = priceFilter?.FilterOptions?.Any(o => o.Value.ToLower() == "from") == true
                        || ViewModel.SearchFilters.FirstOrDefault(x => x.Name.ToLower() == "price")?.FilterOptions?.Any(o => o.Value.ToLower() == "to") == true;

                    // Any filter with an option whose Selected is non-null counts as active.
                    var selectedItem = ViewModel.SearchFilters.FirstOrDefault(filter => filter.FilterOptions.FirstOrDefault(o => o.Selected != null) != null);

                    // Invisible, not Gone, so the indicator keeps its space in the layout.
                    filterIndicator.Visibility = selectedItem != null || filterHasUnselectedVals ? ViewStates.Visible : ViewStates.Invisible;

                    // The strip is shown only for plain keyword searches that are not sale or
                    // clearance, with at least one quick filter and the SearchBanners feature on.
                    if (((ViewModel?.Search?.SearchResults?.BannerContent?.QuickFilters?.Count > 0) == true) && ClientSession.Current.FeatureIncluded("SearchBanners") 
                        && ViewModel.SearchType == SearchType.Keyword && ViewModel.SearchType.IsSaleClearance() == false && quickLinksIsInView)
                    {
                        SetQuickLinksFeatureVisibilty(true);
                    }
                    else if (quickLinksIsInView)
                    {
                        SetQuickLinksFeatureVisibilty(false);
                    }
                }
            }
        }

        /// <summary>
        /// Sale or clearance is checked first, so it gets 100 dips even when isSBC is set.
        /// Otherwise an SBC page gets 30 and any other search 86.
        /// </summary>
        private float RecyclerViewPaddingTop()
        {
            if (ViewModel.SearchType.IsSaleClearance())
            {
                return clearanceHeaderHeight;
            }
            else
            {
                if (isSBC)
                {
                    return SBCTitleHeaderHeight;
                }
                else
                {
                    return defaultHeaderHeight;
                }
            }
        }


        private bool _isSBC = false;

        /// <summary>
        /// Reads the current results into the header, count and sort state on the UI thread.
        /// forceReload only decides whether a banner with no quick filters is actively hidden;
        /// OnStart passes true, and the watcher refresh does not.
        /// </summary>
        protected virtual void DataRefresh(bool forceReload = false)
        {
            Activity.RunOnUiThread(() =>
            {
                // The page is treated as SBC when the first item of the first result group has
                // SearchType SBCCategoryArea. Because of the latch in isSBC, a false result here
                // cannot undo an earlier true.
                isSBC = ViewModel.SearchResults?.FirstOrDefault()?.items?.FirstOrDefault()?.SearchType == SearchType.SBCCategoryArea;

                if (isSBC)
                {
                    // The toolbar is hidden and given 0×0 layout params so it takes no space at
                    // all.
                    toolbar.Visibility = ViewStates.Gone;
                    toolbar.LayoutParameters = new RelativeLayout.LayoutParams(0, 0);

                    // The bottom padding equals the quick-filter tray's current height, so the
                    // last row can scroll clear of the tray.
                    searchResultsRecyclerView.SetPadding(0, pixelDIPConverter.GetPixelFromDips(RecyclerViewPaddingTop()), 0, quickFiltersLinearLayout.Height);

                    var p = (ViewGroup.MarginLayoutParams)quickLinksContainer.LayoutParameters;
                    p.SetMargins(p.LeftMargin, 0, p.RightMargin, p.BottomMargin);
                }

                if (ClientSession.Current.FeatureIncluded("SearchBanners") && quickLinksIsInView)
                {
                    if (ViewModel?.Search?.SearchResults?.BannerContent?.QuickFilters != null)
                    {
                        SetQuickLinksRecyclerAdapter();
                    }
                    else
                    {
                        if (forceReload == true)
                        {
                            SetQuickLinksFeatureVisibilty(false);
                        }
                    }
                }

                if (ViewModel?.Search != null || ViewModel?.SearchFilters != null)
                {
                    if(categoryTitle != null) UpdateTitle();

                    // On SBC pages the count is the number of items in the first result group,
                    // e.g. 24 gives "24 Items". Otherwise the view model's header count is used.
                    recordCount.Text = isSBC ? ViewModel.SearchResults?.FirstOrDefault()?.items?.Count().ToString() + " Items" : ViewModel?.HeaderRecordCount;

                    sortByChoiceArray = ViewModel?.SearchConfig?.SearchResultsSortBy
                        ?.Select(x => x.DisplayName)
                        .ToArray();

                    if (sortByChoiceArray != null)
                    {
                        // The Selected flag is a string, compared with "true" in any letter case.
                        sortBySelectedDisplayName = ViewModel?.SearchConfig?.SearchResultsSortBy?.FirstOrDefault(x => x.Selected != null && x.Selected.ToLower().Equals("true"))?.DisplayName;

                        sortBySelectedIndex = Array.IndexOf(sortByChoiceArray, sortBySelectedDisplayName);
                    }
                }
                else
                {
                    // With no search and no filters, the header and sort state are cleared so a
                    // later sort click builds its dialog from null choices.
                    if (categoryTitle != null) categoryTitle.Text = "";

                    recordCount.Text = "";

                    sortByChoiceArray = null;

                    sortBySelectedDisplayName = null;

                    sortBySelectedIndex = 0;
                }
            });
        }

        /// <summary>
        /// Shows SearchTitle when the title view exists; a null title clears the text.
        /// </summary>
        private void UpdateTitle()
        {
            if (categoryTitle != null)
            {
                categoryTitle.Text = ViewModel?.SearchTitle;
            }
        }

        /// <summary>
        /// Stores the layout on the view model, uses its integer value as the grid span count, and
        /// saves it synchronously for the current orientation. On sale or clearance searches it
        /// also resizes the footer card; the adapter is then told to rebind.
        /// </summary>
        protected virtual void SetColumnLayout(SearchResultsColumnLayout columnLayout)
        {
            ViewModel.ColumnLayout = columnLayout;

            if (layoutManager == null)
            {
                layoutManager = (GridLayoutManager)searchResultsRecyclerView.GetLayoutManager();
            }

            layoutManager.SpanCount = (int)columnLayout;

            Task.Run(async () => { await ViewModel.SaveColumnLayout(Resources.Configuration.Orientation == Orientation.Landscape ? TelmeZo.Enumerations.Orientation.Landscape : TelmeZo.Enumerations.Orientation.Portrait); }).Wait();

            int marginLeft = 0;
            
            if (ViewModel.SearchType.IsSaleClearance())
            {
                // The footer is only found while its card is attached to the recycler, so a
                // scrolled-away footer is left unchanged here.
                var footer = searchResultsRecyclerView.FindViewWithTag("SearchResultsFooterCardView")?.FindViewWithTag("SearchResultsFooterContainer") as RelativeLayout;

                if (footer != null)
                {
                    var padding = pixelDIPConverter.GetPixelFromDips(10f);

                    // Example: a 1080 px wide screen with 10 dips = 30 px gives a 1020 px footer,
                    // 30 px narrower on each side.
                    var containerWidth = Context.Resources.DisplayMetrics.WidthPixels - (padding * 2);

                    ViewGroup.LayoutParams layoutParams = footer.LayoutParameters;

                    layoutParams.Width = containerWidth;

                    // With marginLeft at 0 and padding 30 px, one column gives paddings of 30,
                    // 120, -30 and 60; other layouts get 0, 120, 0 and 90.
                    if (columnLayout == SearchResultsColumnLayout.OneColumn)
                    {
                        footer.SetPadding(-marginLeft + padding, padding * 4, marginLeft - padding, padding * 2);
                    }
                    else
                    {
                        footer.SetPadding(0, padding * 4, 0, padding * 3);
                    }

                    footer.LayoutParameters = layoutParams;
                }
            }

            // Rebinding lets every cell take its size from the new span count.
            Activity.RunOnUiThread(() => searchResultsAdapter?.NotifyDataSetChanged());
        }

        /// <summary>
        /// Null-safe: when the fragment is no longer attached to an activity, nothing is popped.
        /// </summary>
        protected virtual void RemoveFragmentFromBackStack()
        {
            Activity?.SupportFragmentManager?.PopBackStack();
        }

        /// <summary>
        /// DismissAllowingStateLoss still works after the activity has saved its state; any
        /// exception from the dialog is swallowed.
        /// </summary>
        public override void DismissActiveDialogue()
        {
            try
            {
                sortDialog?.DismissAllowingStateLoss();
            }
            catch (Exception)
            {
            }
        }

        #region Quick Links Code

        private QuickFiltersBarAdapter quickFiltersAdapter;
        /// <summary>
        /// Presence of this container decides quickLinksIsInView in OnCreateView.
        /// SetMarginAndPaddingForQuickLinks and DataRefresh read its height and layout params.
        /// </summary>
        private LinearLayout quickLinksContainer;
        private TextViewWithCustomFont quickLinksDescription;
        private ViewTreeObserver quickLinksHeightListener;
        /// <summary>
        /// True only when the inflated layout contains the quick-links container. Every banner path
        /// checks it.
        /// </summary>
        private bool quickLinksIsInView;
        private bool quickLinksLoaded;
        private QuickFilterOnScrollListener quickFilterOnScrollListener;
        private QuickFilterTrayOnScrollListener quickFilterTrayOnScrollListener;
        private bool quickLinksDescriptionOpen;
        protected RecyclerView quickFilterRecyclerView;
        /// <summary>
        /// Height seen on the previous global layout pass, used to detect growth of the container.
        /// </summary>
        private int quickLinksContainerHeight;

        #endregion

    }
}
