/*
 * Shows a department's secondary navigation as an expandable list and turns group and child taps
 * into category, storefront or new-in messages. The list's adapter is built from the view model's
 * SecondaryNavigationItems: it is created the first time that property changes, refilled in place
 * on later changes, and rebuilt on configuration changes. The column count comes from the screen
 * width in dips. With one column, child taps arrive through the list's ChildClick event; with more
 * than one, they arrive through the adapter's NavigationDetailsColumnsChildClicked event. Expanded
 * groups, collapsed groups and the first visible row are reported back to the view model, which
 * also decides which groups start expanded.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.MessageHubPublisher;
using TelmeZo.Services.NavigationUrlParser;
using TelmeZo.Storefront;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;

namespace NorviVio.Fragments.Common
{
    public class NavigationDetailsFragment : BaseViewModelFragment<NavigationDetailsViewModel>, IStorefrontListener
    {
        #region FieldVariables

        private IAnalyticsService _analytics;
        private ExpandableListView listView;
        private NavigationDetailsAdapter adapter;
        private IMessageHubPublisherService _messageHubPublisherService;
        private INavigationUrlParserService _navigationUrlParserService;
        /// <summary>
        /// Used in OnCreateView to size the footer and in NumberOfNavigationColumns to turn the
        /// screen width into dips.
        /// </summary>
        private readonly IPixelDIPConverterProvider pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

        #endregion

        #region UI

        protected override int LayoutResource => Resource.Layout.fragment_navigation_details;

        public WelvalinLoadingSpinnerViewGrey NavigationDetailsLoadingSpinnerView { get; set; }

        #endregion

        public NavigationDetailsFragment()
        {
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        #region Lifecycle Events

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            _messageHubPublisherService = IoCContainer.Current.Resolve<IMessageHubPublisherService>();
            _navigationUrlParserService = IoCContainer.Current.Resolve<INavigationUrlParserService>();

            listView = view.FindViewById<ExpandableListView>(Resource.Id.navigation_details_list_view);
            // Passing null removes the default expand arrow from the group rows.
            listView.SetGroupIndicator(null);
            listView.SetHeaderDividersEnabled(false);

            NavigationDetailsLoadingSpinnerView = view.FindViewById<WelvalinLoadingSpinnerViewGrey>(Resource.Id.navigation_details_loading_spinner);
            // The spinner stays visible until SetUpAdapter runs with a non-null adapter, which
            // happens after the first change to the navigation items.
            NavigationDetailsLoadingSpinnerView.Visibility = ViewStates.Visible;

            HidePrimaryNavigation = false;

            // Adds 55 dips of empty space below the last group; the height is converted to pixels
            // because layout params take pixels.
            AbsListView.LayoutParams footerLayoutParams = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, pixelDIPConverter.GetPixelFromDips(55f));
            RelativeLayout footerView = new RelativeLayout(Context);
            footerView.LayoutParameters = footerLayoutParams;
            listView.AddFooterView(footerView);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();

            // The first change to this property creates the adapter; see
            // ViewModel_OnSecondaryNavigationItemsChanged.
            ViewModel.WatchProperty(nameof(ViewModel.SecondaryNavigationItems), ViewModel_OnSecondaryNavigationItemsChanged);

            listView.GroupExpand += ListView_OnGroupExpand;
            listView.GroupCollapse += ListView_OnGroupCollapse;
            listView.GroupClick += ListView_OnGroupClick;
            listView.ChildClick += ListView_OnChildClick;
            listView.Scroll += ListView_OnScroll;

            // The column click event is wired only when an adapter already exists.
            // CreateNewAdapter wires new adapters itself, so this covers a restart with the
            // existing adapter, which is given to the rebuilt list again.
            if (adapter != null)
            {
                adapter.NavigationDetailsColumnsChildClicked += Adapter_OnChildClick;
                SetUpAdapter();
            }
        }

        public override void OnStop()
        {
            // Unhooks every handler that OnStart adds, so a later restart does not subscribe them
            // twice.
            listView.GroupExpand -= ListView_OnGroupExpand;
            listView.GroupCollapse -= ListView_OnGroupCollapse;
            listView.GroupClick -= ListView_OnGroupClick;
            listView.ChildClick -= ListView_OnChildClick;
            listView.Scroll -= ListView_OnScroll;

            if (adapter != null)
            {
                adapter.NavigationDetailsColumnsChildClicked -= Adapter_OnChildClick;
            }

            base.OnStop();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // The column count and orientation are passed to the adapter only when it is
            // constructed, so a rotation needs a new adapter before it is attached.
            CreateNewAdapter();
            SetUpAdapter();
        }

        #endregion

        #region Adapter

        /// <summary>
        /// Unhooks the old adapter's column event before replacing it, so only the current adapter
        /// raises Adapter_OnChildClick. The event is wired only for two or three columns, because
        /// single-column child taps come through ListView_OnChildClick instead.
        /// </summary>
        protected void CreateNewAdapter()
        {
            bool isLandscape = IsLandscapeOrientation();
            int numberOfColumns = NumberOfNavigationColumns();

            if (adapter != null)
            {
                adapter.NavigationDetailsColumnsChildClicked -= Adapter_OnChildClick;
            }

            adapter = new NavigationDetailsAdapter(Activity, ViewModel.SecondaryNavigationItems, numberOfColumns, isLandscape);
            adapter.StorefrontListener = this;

            if (numberOfColumns > 1)
            {
                adapter.NavigationDetailsColumnsChildClicked += Adapter_OnChildClick;
            }
        }

        /// <summary>
        /// Attaches the adapter, forces a full redraw, syncs the expanded groups, scrolls back to
        /// the top and hides the spinner, in that order. Group expansion is applied after
        /// SetAdapter so that it acts on the newly attached groups. Nothing happens while the
        /// adapter is null.
        /// </summary>
        protected void SetUpAdapter()
        {
            if (adapter != null)
            {
                listView?.SetAdapter(adapter);
                adapter?.NotifyDataSetInvalidated();
                ExpandSecondaryNavigationItems();
                ResetScrollPosition();
                NavigationDetailsLoadingSpinnerView.Visibility = ViewStates.Gone;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// On the first change the adapter is built from the current items; on later changes the
        /// adapter's own list is cleared and refilled in place, and then SetUpAdapter re-attaches
        /// it. A null item list leaves the adapter's list empty.
        /// </summary>
        protected void ViewModel_OnSecondaryNavigationItemsChanged()
        {
            if (adapter == null)
            {
                CreateNewAdapter();
            }
            else
            {
                adapter?.SecondaryNavigationItems?.Clear();

                if (ViewModel.SecondaryNavigationItems != null)
                {
                    adapter?.SecondaryNavigationItems?.AddRange(ViewModel.SecondaryNavigationItems);
                }
            }

            SetUpAdapter();
        }

        /// <summary>
        /// Looks up the tapped group in the view model's items; a position beyond the list gives
        /// null and falls through to the header branch.
        /// </summary>
        protected void ListView_OnGroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            SecondaryNavigationItem item = ViewModel.SecondaryNavigationItems.ElementAtOrDefault(e.GroupPosition);

            // Collection links handle their own navigation and analytics and return early, so the
            // shared Firebase event at the end is not sent a second time for them.
            if (item is SecondaryNavigationCollectionLink collectionLink)
            {
                string linkText = collectionLink.Text ?? "Undefined";

                if (collectionLink.IsNewIn)
                {
                    // The category address is the catalogue base address followed by the
                    // department's new-in link; the bare link and the department are sent
                    // alongside it.
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(
                        string.Format("{0}{1}", ClientSession.Current.catalogueService.BaseAddress, ViewModel.Department.NavHeaderInfo.NewInLink),
                        ViewModel.Department.NavHeaderInfo.NewInLink,
                        ViewModel.Department,
                        SearchType.Category));

                    TelmeZo.Analytics.TrackEvent("Secondary Nav", "New In Header Selected", null);
                    _analytics.SendEventToFirebase("header", "nav_sub_cat_open", item?.Text?.ToLower() ?? string.Empty);
                }
                else if (item is SecondaryNavigationCollectionTextLink textLink && textLink.IsStorefront)
                {
                    NavigateIfStorefrontLink(textLink.Url);

                    string position;
                    // Positions 0 and 1 are reported as "Category Top" and later ones as "Category
                    // Image"; for example, group 1 sends "ebook category top".
                    switch (e.GroupPosition)
                    {
                        case 0:
                        case 1:
                            position = "Category Top";
                            break;
                        default:
                            position = "Category Image";
                            break;
                    }

                    _analytics.SendEventToFirebase("header", "nav_sub_cat_open", "ebook " + position.ToLower());
                }

                TelmeZo.Analytics.TrackEvent("Secondary Nav", linkText + " Selected", string.Empty);
                return;
            }

            if (item is SecondaryNavigationCategoryLink categoryLink)
            {
                ViewModel.DispatchCategorySelectedMessage(categoryLink.ApiUrl, categoryLink.Url, ViewModel.Department);
            }
            else
            {
                // Groups that are neither collection links nor category links are headers. The
                // adapter records which header was tapped, and setting Handled to false lets the
                // list run its own expand or collapse for that group.
                adapter.HeaderClickPositionString = adapter.GetGroupString(e.GroupPosition);
                e.Handled = false;
            }

            _analytics.SendEventToFirebase("header", "nav_sub_cat_open", item?.Text?.ToLower() ?? string.Empty);
        }

        protected void ListView_OnChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Child taps are handled here only for the single-column layout; for two or three
            // columns they come through Adapter_OnChildClick.
            if (NumberOfNavigationColumns() <= 1)
            {
                if (ViewModel.SecondaryNavigationItems.ElementAtOrDefault(e.GroupPosition) is SecondaryNavigationCategoryLinkGroup linkGroup)
                {
                    SecondaryNavigationCategoryLink link = linkGroup.Links.ElementAtOrDefault(e.ChildPosition);
                    // A child position outside the group's links gives a null link, so null
                    // addresses are sent.
                    ViewModel.DispatchCategorySelectedMessage(link?.ApiUrl, link?.Url, ViewModel.Department);
                }
            }
        }

        /// <summary>
        /// positions holds the group index followed by the child index; for example, {2, 3} selects
        /// link 3 of group 2 when group 2 is a link group. If it is not, the sender's ChildPosition
        /// (or 1 by default) is used as an index into the top-level items, and a category link
        /// found there is dispatched with its API URL only.
        /// </summary>
        protected void Adapter_OnChildClick(object sender, List<int> positions)
        {
            if (ViewModel.SecondaryNavigationItems.ElementAtOrDefault(positions.FirstOrDefault()) is SecondaryNavigationCategoryLinkGroup linkGroup)
            {
                SecondaryNavigationCategoryLink link = linkGroup.Links.ElementAtOrDefault(positions.ElementAtOrDefault(1));
                ViewModel.DispatchCategorySelectedMessage(link?.ApiUrl, link?.Url, ViewModel.Department);
                return;
            }

            int childPosition = 1;
            if (sender is TextViewWithCustomFontChild childTextView)
            {
                childPosition = childTextView.ChildPosition;
            }

            if (ViewModel.SecondaryNavigationItems.ElementAtOrDefault(childPosition) is SecondaryNavigationCategoryLink categoryLink)
            {
                ViewModel.DispatchCategorySelectedMessage(categoryLink.ApiUrl, null, ViewModel.Department);
            }
        }

        protected void ListView_OnGroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            ViewModel.SecondaryNavigationItemExpanded(e.GroupPosition);
        }

        protected void ListView_OnGroupCollapse(object sender, ExpandableListView.GroupCollapseEventArgs e)
        {
            ViewModel.SecondaryNavigationItemCollapsed(e.GroupPosition);
        }

        protected void ListView_OnScroll(object sender, AbsListView.ScrollEventArgs e)
        {
            // Keeps the view model informed of the first visible row as the list scrolls.
            ViewModel.UpdateFirstVisibleMenuItemIndex(e.FirstVisibleItem);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Brings the list's expanded state in line with the view model's list: for example, with
        /// four groups and {0, 2} to expand, groups 0 and 2 are expanded and groups 1 and 3 are
        /// collapsed if they were open. Groups already in the right state are left alone, so their
        /// expand and collapse handlers do not fire again.
        /// </summary>
        protected void ExpandSecondaryNavigationItems()
        {
            List<int> itemsToExpand = ViewModel.GetSecondaryNavigationItemsToExpand();

            // Every call, including each adapter setup, tags a Primary Nav interaction with the
            // department name.
            IDictionary<string, string> attributes = new Dictionary<string, string>();
            attributes.Add("Department", ViewModel.Department.Name);
            TelmeZo.Analytics.TagEvent("Navigation", "Interacted with Primary Nav", attributes);

            for (int i = 0; i < adapter.GroupCount; i++)
            {
                if (itemsToExpand.Contains(i) && !listView.IsGroupExpanded(i))
                {
                    listView.ExpandGroup(i);
                }
                else if (!itemsToExpand.Contains(i) && listView.IsGroupExpanded(i))
                {
                    listView.CollapseGroup(i);
                }
            }

            int topPadding = 0;
            // Departments excluded from the collection get a top padding of 25 pixels; all others
            // get 0, which clears padding set by an earlier department.
            if (ClientSession.Current.CollectionExcluded(ViewModel.Department.Name))
            {
                topPadding = 25;
            }

            listView.SetPadding(listView.PaddingLeft, topPadding, listView.PaddingRight, listView.PaddingBottom);
        }

        protected void ResetScrollPosition()
        {
            if (listView != null)
            {
                listView.ScrollTo(0, 0);
            }
        }

        /// <summary>
        /// Widths up to 360 dips give one column, widths from 361 to 480 give two, and wider
        /// screens give three; for example, 400 dips gives 2 and 600 dips gives 3.
        /// </summary>
        protected int NumberOfNavigationColumns()
        {
            int widthInDips = pixelDIPConverter.GetDipsFromPixel(Context.Resources.DisplayMetrics.WidthPixels);
            int numberOfColumns = 1;

            if (widthInDips > 360)
            {
                numberOfColumns = 2;
            }

            if (widthInDips > 480)
            {
                numberOfColumns = 3;
            }

            return numberOfColumns;
        }

        protected bool IsLandscapeOrientation()
        {
            // A square screen counts as portrait because the comparison is strict.
            return Context.Resources.DisplayMetrics.WidthPixels > Context.Resources.DisplayMetrics.HeightPixels;
        }

        private void NavigateIfStorefrontLink(string url)
        {
            // Only URLs that the parser classes as CMS storefronts are acted on; the URL itself is
            // used as the page id. Other URLs are ignored.
            if (_navigationUrlParserService.GetNavigationUrlType(url) == NavigationUrlType.CMSStorefront)
            {
                CMSStorefrontSelectedMessage message = new CMSStorefrontSelectedMessage { PageId = url };
                _analytics.SendEventToFirebase("menu", "category storefront", url);
                _messageHubPublisherService.PublishMessage(message);
            }
        }

        #endregion

        #region IStorefrontListener

        /// <summary>
        /// Called by the adapter through StorefrontListener, which CreateNewAdapter sets; the tap
        /// point and bounds are passed straight to the view model.
        /// </summary>
        public void StorefrontTapped(System.Drawing.Point point, System.Drawing.Rectangle rect)
        {
            ViewModel.StorefrontTapped(point, rect);
        }

        #endregion
    }
}
