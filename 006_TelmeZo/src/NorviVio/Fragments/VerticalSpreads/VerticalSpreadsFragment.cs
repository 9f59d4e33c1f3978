/*
 * Shows spreads in a vertically scrolling RecyclerView that switches between a one-column list and
 * a three-column grid, where divider rows span the full width. Department and collection choices
 * come from single-choice dialogs and are written into the view model's CurrentPage, which then
 * drives which carousel items load and where the list scrolls. Property watches on the view models
 * call DataLoaded and SpreadItemsChanged, which rebuild the available-department list, refresh the
 * button labels and hand items to the adapter. Extra controls are inflated into the host
 * activity's floating frame when the view is created and removed when it is destroyed, and
 * scroll-direction callbacks keep the page counter and collection label current. The
 * isSpreadAlreadyTouched flag lets only one spread tap through until loading ends, the fragment
 * pauses or data reloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using NorviVio.Activities.Start;
using NorviVio.Adapters.VerticalSpreads;
using NorviVio.Helpers;
using NorviVio.Platform.Enumerations;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Models;
using Orientation = Android.Content.Res.Orientation;

namespace NorviVio.Fragments.VerticalSpreads
{
    /// <summary>
    /// The adapter receives this instance as its ISpreadTouchListener, and the scroll listener
    /// receives it as its IScrollDirectionListener, so the callbacks below are driven by those two
    /// objects.
    /// </summary>
    public class VerticalSpreadsFragment : BaseViewModelFragment<SpreadsPhoneViewModel>, ISpreadTouchListener, IScrollDirectionListener
    {
        private const int LinearColumnCount = 1;
        /// <summary>
        /// Grid mode sets the layout manager's SpanCount to this value, and
        /// GetGridLayoutManagerSpanSize gives divider rows this many spans so they fill a whole
        /// row.
        /// </summary>
        private const int GridColumnCount = 3;
        /// <summary>
        /// The filter bar height is converted to pixels and passed to the adapter along with the
        /// screen size.
        /// </summary>
        private const int FilterHeightDensityIndependentPixels = 48;
        private const int FirstItemSpacingDensityIndependentPixels = 16;
        private const int ItemSpacingDensityIndependentPixels = 8;
        private const string DepartmentSelectionTitle = "Departments";
        private const string CollectionSelectionTitle = "Collection";
        /// <summary>
        /// Pads page numbers to at least two digits: 3 becomes "03", while 12 stays "12".
        /// </summary>
        private const string PageCountFormat = "00";

        /// <summary>
        /// A subset of Navigation.Departments: departments excluded by the session and departments
        /// with no collections are dropped. It is null until DataLoaded first runs. Dialog
        /// positions index this list, while CurrentPage.DepartmentIndex indexes the full list.
        /// </summary>
        private IList<Department> availableDepartments;

        /// <summary>
        /// A value of -1 means no dialog choice has been recorded. UpdateDepartment and
        /// GoToCollection treat a negative index as "keep the current one".
        /// </summary>
        private int newDepartmentIndex = -1;
        private int newCollectionIndex = -1;

        private bool isFullscreen = false;
        private bool isGridview = false;
        /// <summary>
        /// Set on the first spread tap. It is cleared in OnPause, DataLoaded and
        /// OnDisplaySpreadMessageReceived.
        /// </summary>
        private bool isSpreadAlreadyTouched = false;

        protected override int LayoutResource => Resource.Layout.fragment_vertical_spreads;

        private RelativeLayout activityFloatingContentFrame;
        private RelativeLayout rootContainer;

        private LinearLayout verticalSpreadsFilterContainer;
        private Button departmentButton;
        private Button collectionButton;
        private ImageButton fullscreenToggleButton;
        private ImageButton gridToggleButton;
        private LinearLayout pageIndicator;
        private Button scrollUpButton;
        private TextView currentPageTextView;
        private TextView totalPagesTextView;
        private ImageButton backToTopButton;

        private RecyclerView recyclerView;
        private SnapHelper snapHelper;
        private GridLayoutManager layoutManager;
        private VerticalSpreadsAdapter adapter;
        private VerticalSpreadsLinearDecorator linearDecorator;
        private VerticalSpreadsGridDecorator gridDecorator;
        private LayoutInflater layoutInflater;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Only messages whose DisplayState is false do anything (see
            // OnDisplaySpreadMessageReceived).
            MessageHub.Current.Subscribe<DisplayLoadingSpinnerMessage>(OnDisplaySpreadMessageReceived);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // AddFloatingLayout inflates with this stored inflater, so it must be assigned before
            // that call.
            this.layoutInflater = inflater;
            View view = base.OnCreateView(this.layoutInflater, container, savedInstanceState);

            this.rootContainer = view.FindViewById<RelativeLayout>(Resource.Id.fragment_vertical_spreads_root_content);
            this.activityFloatingContentFrame = Activity.FindViewById<RelativeLayout>(Resource.Id.start_activity_floating_frame);
            // The floating layout is inflated into the activity's frame before the activity-level
            // view lookups below run.
            AddFloatingLayout();

            this.verticalSpreadsFilterContainer = view.FindViewById<LinearLayout>(Resource.Id.fragment_vertical_spreads_filter_content);
            this.departmentButton = view.FindViewById<Button>(Resource.Id.fragment_vertical_filters_departments_button);
            this.collectionButton = view.FindViewById<Button>(Resource.Id.fragment_vertical_filters_collection_button);
            this.fullscreenToggleButton = view.FindViewById<ImageButton>(Resource.Id.fragment_vertical_spreads_fullscreen_toggle_button);
            this.pageIndicator = Activity.FindViewById<LinearLayout>(Resource.Id.start_activity_page_indicator);
            this.gridToggleButton = Activity.FindViewById<ImageButton>(Resource.Id.start_activity_view_type_toggle_button);
            this.scrollUpButton = Activity.FindViewById<Button>(Resource.Id.start_activity_page_indicator_up_button);
            this.currentPageTextView = Activity.FindViewById<TextView>(Resource.Id.start_activity_page_indicator_current_page);
            this.totalPagesTextView = Activity.FindViewById<TextView>(Resource.Id.start_activity_page_indicator_total_pages);
            this.backToTopButton = Activity.FindViewById<ImageButton>(Resource.Id.start_activity_back_to_top_button);

            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.fragment_vertical_spreads_recycler_view);

            var screenDimensions = GetScreenDimensions();
            var filterHeight = ToPixels(FilterHeightDensityIndependentPixels);

            // The layout manager starts with one column. ToggleGrid changes SpanCount rather than
            // replacing the manager, so the span size lookup stays attached in both modes.
            layoutManager = new GridLayoutManager(Activity, LinearColumnCount);
            layoutManager.SetSpanSizeLookup(new GridWithHeadersSpanSizeLookup(GetGridLayoutManagerSpanSize));
            adapter = new VerticalSpreadsAdapter(this, screenDimensions.Width, screenDimensions.Height, filterHeight);
            linearDecorator = new VerticalSpreadsLinearDecorator(ToPixels(FirstItemSpacingDensityIndependentPixels), ToPixels(ItemSpacingDensityIndependentPixels));
            gridDecorator = new VerticalSpreadsGridDecorator(ToPixels(FirstItemSpacingDensityIndependentPixels), GridColumnCount);

            this.recyclerView.SetLayoutManager(layoutManager);
            this.recyclerView.SetAdapter(adapter);
            this.recyclerView.AddOnScrollListener(new ScrollDirectionScrollListener(this));

            // The snap helper is created here but only attached in SetupRecyclerView, and only for
            // landscape list mode.
            this.snapHelper = new VerticalSpreadsSnapHelper();

            SetupRecyclerView();

            AddEvents();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Clears any spinner left over from a spread tap made before the fragment was paused.
            rootContainer.RemoveWelvalinLoadingSpinner();

            if (Activity is StartPhoneActivity parentActivity)
            {
                parentActivity.ToggleToolbarScrolling(false);
            }

            // If data is already loaded, DataLoaded runs directly rather than waiting for the
            // InitialDataLoaded watch.
            if (ViewModel.SpreadsViewModel.InitialDataLoaded)
            {
                DataLoaded();
            }

            // Orientation comes from GetOrientation's pixel comparison, so landscape hides the
            // primary navigation.
            HidePrimaryNavigation = GetOrientation() == Orientation.Landscape;
        }

        public override void OnPause()
        {
            base.OnPause();

            // Resetting here lets a tap through again after the fragment returns.
            isSpreadAlreadyTouched = false;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            RemoveEvents();
            // Removes the floating layout that OnCreateView added, so the activity frame does not
            // keep this fragment's controls.
            RemovingFloatingLayout();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            // Both the display mode and the sizes passed to the adapter are recomputed from the
            // current screen dimensions.
            UpdateRecyclerViewDisplay();
        }

        public void SpreadTouchedAtCoordinates(NavigationPage navPage, int x, int y, Rectangle rectangle)
        {
            // Repeated taps are dropped while a spread is loading, so only one SpreadMessage is
            // published per load.
            if (isSpreadAlreadyTouched)
            {
                return;
            }
            isSpreadAlreadyTouched = true;
            rootContainer.AddWelvalinLoadingSpinnerInCentre(WelvalinLoadingSpinnerType.Default);
            // The publish is not awaited. The message carries the page, the touch point and the
            // touched rectangle.
            MessageHub.Current.PublishAsync(new SpreadMessage(navPage, new Point(x, y), rectangle));
        }

        public void GridItemSelected(int position)
        {
            // ToggleGrid flips the mode, so when this is called from grid mode it returns to the
            // list and then brings the chosen item to the top.
            ToggleGrid();
            ((LinearLayoutManager)layoutManager).ScrollToPositionWithOffset(position, 0);
        }

        public void WelvalinDepartmentSelected()
        {
            Analytics.TrackEvent("Vertical Spreads", "Welvalin Department");
            // The department after the current visible one in the available list is looked up,
            // then mapped back to its position in the full Departments list, because CurrentPage
            // indexes that list.
            Department currentVisibleDepartment = GetAvailableDepartmentFromDepartmentIndex(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex);
            Department welvalinDepartment = GetWelvalinAvailableDepartmentFromDepartment(currentVisibleDepartment);
            int departmentIndex = ViewModel.SpreadsViewModel.Navigation.Departments.IndexOf(welvalinDepartment);
            // CollectionIndex -1 makes GoToCollection fall back to the current index. That is -1,
            // which is clamped to 0, so the welvalin department always opens at its first collection.
            var welvalinDepartmentPage = new NavigationPage { DepartmentIndex = departmentIndex, CollectionIndex = -1, StoryIndex = 0, SpreadIndex = 0 };
            ViewModel.SpreadsViewModel.SetInitialPage(welvalinDepartmentPage);
        }

        public void ScrolledUp()
        {
            // Scrolling up hides the page indicator and the back-to-top button in both list and
            // grid modes.
            UpdateCurrentPageCount();
            UpdateCurrentCollection();

            pageIndicator.Visibility = ViewStates.Gone;
            backToTopButton.Visibility = ViewStates.Gone;
        }

        public void ScrolledDown()
        {
            UpdateCurrentPageCount();
            UpdateCurrentCollection();

            // The indicator stays hidden in grid mode and while the first item is at the top; the
            // back-to-top button shows only in grid mode.
            pageIndicator.Visibility = isGridview ||
                                       ((LinearLayoutManager) layoutManager).FindFirstVisibleItemPosition() == 0
                ? ViewStates.Gone
                : ViewStates.Visible;
            backToTopButton.Visibility = isGridview ? ViewStates.Visible : ViewStates.Gone;
        }

        private void AddEvents()
        {
            this.departmentButton.Click += DepartmentButton_Click;
            this.collectionButton.Click += CollectionButton_Click;
            this.fullscreenToggleButton.Click += FullscreenToggleButton_Click;
            this.gridToggleButton.Click += GridToggleButton_Click;
            this.scrollUpButton.Click += ScrollUpButton_Click;
            this.backToTopButton.Click += BackToTopButton_Click;

            // Both InitialDataLoaded and CurrentPage changes lead to DataLoaded, while a change to
            // the carousel item list leads to SpreadItemsChanged.
            ViewModel.SpreadCarouselViewModel.WatchProperty(nameof(ViewModel.SpreadCarouselViewModel.SpreadCarouselItems), SpreadItemsChanged);
            ViewModel.SpreadsViewModel.WatchProperty(nameof(ViewModel.SpreadsViewModel.InitialDataLoaded), DataLoaded);
            ViewModel.SpreadsViewModel.WatchProperty(nameof(ViewModel.SpreadsViewModel.CurrentPage), DataLoaded);
            // The view model uses this callback to hide the spinner. RemoveEvents clears it so the
            // view model holds no reference to this fragment's views.
            ViewModel.SpreadsViewModel.RemoveLoadingSpinner = () => rootContainer?.RemoveWelvalinLoadingSpinner();
        }

        private void RemoveEvents()
        {
            this.departmentButton.Click -= DepartmentButton_Click;
            this.collectionButton.Click -= CollectionButton_Click;
            this.fullscreenToggleButton.Click -= FullscreenToggleButton_Click;
            this.gridToggleButton.Click -= GridToggleButton_Click;
            this.scrollUpButton.Click -= ScrollUpButton_Click;
            this.backToTopButton.Click -= BackToTopButton_Click;

            ViewModel.SpreadCarouselViewModel.UnwatchProperty(nameof(ViewModel.SpreadCarouselViewModel.SpreadCarouselItems), SpreadItemsChanged);
            ViewModel.SpreadsViewModel.UnwatchProperty(nameof(ViewModel.SpreadsViewModel.InitialDataLoaded), DataLoaded);
            ViewModel.SpreadsViewModel.UnwatchProperty(nameof(ViewModel.SpreadsViewModel.CurrentPage), DataLoaded);
            ViewModel.SpreadsViewModel.RemoveLoadingSpinner = null;
        }

        private void DataLoaded()
        {
            // A data reload also re-enables spread taps.
            isSpreadAlreadyTouched = false;
            // Example: departments A (excluded by the session), B (Collections null) and C give a
            // list holding only C.
            availableDepartments = ViewModel.SpreadsViewModel.Navigation.Departments.Where(d => !ClientSession.Current.CollectionExcluded(d.Name) && (d.Collections?.Any() ?? false)).ToList();

            // The list is rebuilt on the calling thread; only the view updates run on the UI
            // thread, and nothing runs if the fragment has no activity.
            Activity?.RunOnUiThread(() =>
            {
                rootContainer.RemoveWelvalinLoadingSpinner();
                SetFullscreenToggleImage();
                // forceReload makes UpdateDepartment reload the carousel items even when the
                // department index has not changed.
                UpdateDepartment(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex, true);

                // A negative spread index becomes 0. A negative collection index is handled inside
                // GoToCollection, which falls back to the current index.
                var spreadIndex = ViewModel.SpreadsViewModel.CurrentPage.SpreadIndex > 0 ? ViewModel.SpreadsViewModel.CurrentPage.SpreadIndex : 0;
                GoToCollection(ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex, spreadIndex);
            });
        }

        private void SpreadItemsChanged()
        {
            Activity.RunOnUiThread(() =>
            {
                var department = GetAvailableDepartmentFromDepartmentIndex(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex);
                // An out-of-range collection index falls back to 0. With 3 collections, both 5 and
                // -1 become 0.
                var collectionIndex = ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex < 0 || ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex >= department.Collections.Count 
                    ? 
                    0 : ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex;
                var collectionName = department.Collections.ElementAt(collectionIndex).Name.ToLower();

                collectionButton.Text = collectionName.ToTitleCase();

                // Null when the department is the last available one. The adapter then gets no
                // welvalin-department name.
                var welvalinDepartment = GetWelvalinAvailableDepartmentFromDepartment(department)?.Name;
                // Hands the adapter the carousel items together with the name of the next
                // available department.
                adapter.SetItems(ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems, welvalinDepartment);
            });
        }

        /// <summary>
        /// Every item takes one span except divider rows in grid mode, which take the full
        /// GridColumnCount (3). In list mode the span count is 1, so nothing changes there.
        /// </summary>
        private int GetGridLayoutManagerSpanSize(int position)
        {
            var headerSpan = 1;
            if (isGridview && ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems?.ElementAt(position)?.Type == ItemType.Divider)
            {
                headerSpan = GridColumnCount;
            }
            return headerSpan;
        }

        private void DepartmentButton_Click(object sender, EventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Context);
            builder.SetTitle(DepartmentSelectionTitle);
            // The checked row is the current department's position in the available list, or -1
            // (nothing checked) if that department is not available.
            builder.SetSingleChoiceItems(availableDepartments.Select(d => d.Name).ToArray(), GetAvailableDepartmentIndexFromDepartmentIndex(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex), DepartmentSelected);
            // Tapping a row only records it in DepartmentSelected. Done applies the choice and
            // Cancel discards it.
            builder.SetPositiveButton(Resource.String.done, (s, ev) => UpdateDepartment(newDepartmentIndex));
            builder.SetNegativeButton(Resource.String.cancel, (s, ev) => { });
            builder.Create().Show();
        }

        private void CollectionButton_Click(object sender, EventArgs e)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Context);
            builder.SetTitle(CollectionSelectionTitle);
            // The checked row is CurrentPage.CollectionIndex used directly as a list position.
            builder.SetSingleChoiceItems(GetAvailableDepartmentFromDepartmentIndex(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex).Collections.Select(d => d.Name).ToArray(), ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex, CollectionSelected);
            // Done opens the chosen collection at spread 0 of the current story index, or of story
            // 0 if that index is out of range.
            builder.SetPositiveButton(Resource.String.done, (s, ev) => GoToCollection(newCollectionIndex, 0));
            builder.SetNegativeButton(Resource.String.cancel, (s, ev) => { });
            builder.Create().Show();
        }

        private void FullscreenToggleButton_Click(object sender, EventArgs e)
        {
            isFullscreen = !isFullscreen;

            // The analytics label describes the new state: "Zoom In" after switching to
            // fullscreen.
            var title = isFullscreen ? "Zoom In" : "Zoom Out";
            Analytics.TrackEvent("Vertical Spreads", title);

            SetFullscreenToggleImage();
            UpdateRecyclerViewDisplay();
        }

        private void SetFullscreenToggleImage()
        {
            var imageDrawable = isFullscreen ? ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_go_fullscreen) : ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_exit_fullscreen);
            fullscreenToggleButton.SetImageDrawable(imageDrawable);
        }

        private void GridToggleButton_Click(object sender, EventArgs e)
        {
            ToggleGrid();
        }

        private void ScrollUpButton_Click(object sender, EventArgs e)
        {
            ScrollToTop();
        }

        private void BackToTopButton_Click(object sender, EventArgs e)
        {
            ScrollToTop();
        }

        /// <summary>
        /// The scroll-up and back-to-top buttons both come here and are tracked as the same event.
        /// </summary>
        private void ScrollToTop()
        {
            Analytics.TrackEvent("Vertical Spreads", "Back To Top");
            layoutManager.ScrollToPosition(0);
        }

        private void ToggleGrid()
        {
            // Grid mode adds the grid decorator here. The linear decorator is handled in
            // SetupRecyclerView, reached through UpdateRecyclerViewDisplay.
            isGridview = !isGridview;
            Drawable imageDrawable;
            string eventLabel;
            if (isGridview)
            {
                layoutManager.SpanCount = GridColumnCount;
                imageDrawable = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_list_mode);
                pageIndicator.Visibility = ViewStates.Gone;
                backToTopButton.Visibility = ViewStates.Visible;
                recyclerView.AddItemDecoration(gridDecorator);
                eventLabel = "Grid";
            }
            else
            {
                layoutManager.SpanCount = LinearColumnCount;
                imageDrawable = ContextCompat.GetDrawable(Activity, Resource.Drawable.ic_grid_mode);
                pageIndicator.Visibility = ViewStates.Visible;
                backToTopButton.Visibility = ViewStates.Gone;
                recyclerView.RemoveItemDecoration(gridDecorator);
                eventLabel = "Linear";
            }

            Analytics.TrackEvent("Vertical Spreads", "View Changed", eventLabel);

            gridToggleButton.SetImageDrawable(imageDrawable);
            // Re-runs the recycler setup and gives the adapter sizes for the new mode.
            UpdateRecyclerViewDisplay();
        }

        private void DepartmentSelected(object sender, DialogClickEventArgs e)
        {
            // e.Which is a position in availableDepartments, because the dialog was built from
            // that list. It is converted to a full-list index.
            var availableDepartment = GetAvailableDepartmentFromAvailableDepartmentIndex(e.Which);
            newDepartmentIndex = ViewModel.SpreadsViewModel.Navigation.Departments.IndexOf(availableDepartment);
        }

        private void CollectionSelected(object sender, DialogClickEventArgs e)
        {
            // Collection positions are recorded as-is and applied by GoToCollection when Done is
            // tapped.
            newCollectionIndex = e.Which;
        }

        private void UpdateDepartment(int index, bool forceReload = false)
        {
            // A negative index keeps the current department, and a negative current index becomes
            // 0. Example: current 2, index -1 gives 2, so nothing happens unless forceReload is
            // set.
            var newIndex = index < 0 ? ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex : index;
            newIndex = CreateSafeIndex(newIndex);

            if (ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex != newIndex || forceReload)
            {
                ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex = newIndex;

                var department = GetAvailableDepartmentFromDepartmentIndex(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex);
                departmentButton.Text = department.Name.ToLower().ToTitleCase();

                Analytics.TrackEvent("Vertical Spreads", "Department Changed", departmentButton.Text);

                // Loads the carousel items by the department's Url, scrolls to the top, and takes
                // the collection label from the first visible item.
                ViewModel.SpreadCarouselViewModel.UpdateCarouselItemsForSelectedDepartment(department.Url);
                layoutManager.ScrollToPosition(0);
                UpdateCurrentCollection();
            }
        }

        private void GoToCollection(int index, int spreadIndex = 0)
        {
            // Example with 4 collections: index -1 with current 2 gives 2; index 6 fails the range
            // check below and becomes 0; index 3 is kept.
            var newIndex = index < 0 ? ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex : index;
            newIndex = CreateSafeIndex(newIndex);

            // The collection count comes from the full Departments list at
            // CurrentPage.DepartmentIndex.
            var countEndCollection = ViewModel.SpreadsViewModel.Navigation.Departments.ElementAt(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex).Collections.Count;

            ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex = countEndCollection - 1 < newIndex ? 0 : newIndex;

            var carouselItemIndex = 0;
            // With no collections (count 0) the index becomes 0, this block is skipped, and the
            // list scrolls to item 0.
            if (ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex >= 0 && countEndCollection > 0)
            {
                // Keeps the collection index at most count - 1 before it is used for element
                // lookups.
                ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex = countEndCollection - 1 < ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex ? countEndCollection - 1 : ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex;
                var collectionName = collectionButton.Text = ViewModel.SpreadsViewModel.Navigation.Departments
                    .ElementAt(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex).Collections
                    .ElementAt(ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex).Name.ToLower().ToTitleCase();

                var department = ViewModel.SpreadsViewModel.Navigation.Departments.ElementAt(ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex);
                var collection = department.Collections.ElementAt(ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex);

                // An out-of-range story index falls back to the first story.
                var storyIndex = ViewModel.SpreadsViewModel.CurrentPage.StoryIndex < 0 || collection.Stories.Count <= ViewModel.SpreadsViewModel.CurrentPage.StoryIndex ? 0 : ViewModel.SpreadsViewModel.CurrentPage.StoryIndex;

                var story = collection.Stories.ElementAt(storyIndex);

                // A spread index past the end falls back to 0. Callers pass values of 0 or more.
                var spreadPageIndex = story.Spreads.Count <= spreadIndex ? 0 : spreadIndex;
                var spread = story.Spreads.ElementAt(spreadPageIndex);

                // Finds the carousel row bound to the target spread by reference. It is 0 when the
                // carousel item list is null.
                carouselItemIndex = ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems?.FindIndex(s => s.AssociatedSpread == spread) ?? 0;
                Analytics.TrackEvent("Vertical Spreads", "Collection Changed", collectionName);
            }

            ((LinearLayoutManager)layoutManager).ScrollToPositionWithOffset(carouselItemIndex, 0);
        }

        /// <summary>
        /// In grid mode 32dp of width and 8dp of height are taken off. At density 2, a 1080-pixel
        /// width becomes 1016 and the height drops by 16.
        /// </summary>
        private void UpdateRecyclerViewDisplay()
        {
            var screenDimensions = GetScreenDimensions();
            SetupRecyclerView();

            var width = screenDimensions.Width;
            var height = screenDimensions.Height;
            if (isGridview)
            {
                width -= ToPixels(32);
                height -= ToPixels(ItemSpacingDensityIndependentPixels);
            }

            adapter.UpdateDisplay(width, height, isFullscreen, isGridview, GetOrientation());
        }

        /// <summary>
        /// Landscape expands the toolbar, drops the linear decorator, disables nested scrolling,
        /// snaps only in list mode, shows the fullscreen button, and hides the filters when
        /// fullscreen. Portrait uses the linear decorator only in list mode and never snaps.
        /// </summary>
        private void SetupRecyclerView()
        {
            Activity.RunOnUiThread(() =>
            {
                RecyclerView snapHelperView;
                if (GetOrientation() == Orientation.Landscape)
                {
                    (Activity as StartPhoneActivity)?.ExpandToolbar();
                    recyclerView.RemoveItemDecoration(linearDecorator);
                    recyclerView.NestedScrollingEnabled = false;
                    snapHelperView = isGridview ? null : recyclerView;
                    fullscreenToggleButton.Visibility = ViewStates.Visible;
                    verticalSpreadsFilterContainer.Visibility = isFullscreen ? ViewStates.Gone : ViewStates.Visible;
                }
                else
                {
                    if (isGridview)
                    {                        
                        recyclerView.RemoveItemDecoration(linearDecorator);
                    }
                    else
                    {
                        recyclerView.AddItemDecoration(linearDecorator);
                    }
                    recyclerView.NestedScrollingEnabled = true;
                    snapHelperView = null;
                    fullscreenToggleButton.Visibility = ViewStates.Gone;
                    verticalSpreadsFilterContainer.Visibility = ViewStates.Visible;
                }

                // A null view detaches the snap helper from any RecyclerView it was attached to.
                snapHelper.AttachToRecyclerView(snapHelperView);
            });
        }

        private Orientation GetOrientation()
        {
            // A square display counts as portrait, because only width strictly greater than height
            // gives landscape.
            return Resources.DisplayMetrics.WidthPixels > Resources.DisplayMetrics.HeightPixels ? Orientation.Landscape : Orientation.Portrait;
        }

        private (int Width, int Height) GetScreenDimensions()
        {
            return (Resources.DisplayMetrics.WidthPixels, Resources.DisplayMetrics.HeightPixels);
        }

        private int ToPixels(int densityIndependentPixels)
        {
            // The result is truncated toward zero: 48dp at density 2.625 gives 126 pixels, and 5dp
            // at 1.5 gives 7.
            return (int)(densityIndependentPixels * Resources.DisplayMetrics.Density);
        }

        private void AddFloatingLayout()
        {
            layoutInflater.Inflate(Resource.Layout.fragment_vertical_spreads_floating, activityFloatingContentFrame);
        }

        private void RemovingFloatingLayout()
        {
            // Removes the frame's first child, on the expectation that the floating layout added
            // in OnCreateView sits at index 0.
            activityFloatingContentFrame.RemoveViewAt(0);
        }

        private void UpdateCurrentPageCount()
        {
            // A null or divider first item returns early, so the indicator keeps its previous
            // text.
            var currentItem = ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems?.ElementAtOrDefault(layoutManager.FindFirstVisibleItemPosition());
            if (currentItem == null || currentItem.Type == ItemType.Divider)
            {
                return;
            }

            // The page number is the item's 1-based position among the non-divider items of its
            // collection. For [Divider, A1, A2, A3, Divider, B1] with A2 first visible, it shows
            // 02 of 03.
            int currentPage = ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems?
                    .Where(s => s.CollectionName == currentItem.CollectionName && s.Type != ItemType.Divider)
                    .ToList()
                    .IndexOf(currentItem) + 1 ?? 0;

            int totalPages = ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems?.Count(s => s.CollectionName == currentItem.CollectionName && s.Type != ItemType.Divider) ?? 0;

            // At the bottom of the list the last items may never become the first visible item, so
            // the page is set to the total there.
            if (!recyclerView.CanScrollVertically(1))
            {
                currentPage = totalPages;
            }

            currentPageTextView.Text = currentPage.ToString(PageCountFormat);
            totalPagesTextView.Text = totalPages.ToString(PageCountFormat);
        }

        private void UpdateCurrentCollection()
        {
            var firstVisibleItemPostition = layoutManager.FindFirstVisibleItemPosition();
            // A position of 0 or less (at the top, or -1 when nothing is visible) uses item 1
            // instead.
            var positionOfSpreadTitle = firstVisibleItemPostition <= 0 ? 1 : firstVisibleItemPostition;
            collectionButton.Text = ViewModel.SpreadCarouselViewModel?.SpreadCarouselItems?.ElementAtOrDefault(positionOfSpreadTitle)?.CollectionName.ToLower().ToTitleCase();
        }

        /// <summary>
        /// Maps a full-list index to the available department with the same name. A negative index
        /// is treated as 0, and if no name matches, the first available department is returned.
        /// </summary>
        private Department GetAvailableDepartmentFromDepartmentIndex(int index)
        {
            var newIndex = CreateSafeIndex(index);
            var department = ViewModel?.SpreadsViewModel?.Navigation?.Departments?.ElementAt(newIndex);
            return availableDepartments?.FirstOrDefault(d => d.Name == department?.Name) ?? availableDepartments.FirstOrDefault();
        }

        /// <summary>
        /// Returns the next available department. For [C, D, E], D gives E, E gives null, and a
        /// department not in the list (IndexOf -1) gives C.
        /// </summary>
        private Department GetWelvalinAvailableDepartmentFromDepartment(Department department)
        {
            var index = availableDepartments.IndexOf(department);
            return availableDepartments.ElementAtOrDefault(index + 1);
        }

        private Department GetAvailableDepartmentFromAvailableDepartmentIndex(int index)
        {
            var newIndex = CreateSafeIndex(index);
            return availableDepartments.ElementAt(newIndex);
        }

        /// <summary>
        /// Gives -1 when the department at that full-list index is not in the available list.
        /// </summary>
        private int GetAvailableDepartmentIndexFromDepartmentIndex(int index)
        {
            var newIndex = CreateSafeIndex(index);
            var department = ViewModel.SpreadsViewModel.Navigation.Departments.ElementAt(newIndex);
            return availableDepartments.IndexOf(department);
        }

        /// <summary>
        /// Only negative values are clamped, to 0. There is no upper bound, so callers handle
        /// values past the end themselves.
        /// </summary>
        private int CreateSafeIndex(int index)
        {
            return index >= 0 ? index : 0;
        }

        private void OnDisplaySpreadMessageReceived(DisplayLoadingSpinnerMessage spinnerMessage)
        {
            // Only the hide case is handled here. This is the point where a finished load
            // re-enables spread taps.
            if (!spinnerMessage.DisplayState)
            {
                rootContainer.RemoveWelvalinLoadingSpinner();
                isSpreadAlreadyTouched = false;
            }
        }
    }
}
