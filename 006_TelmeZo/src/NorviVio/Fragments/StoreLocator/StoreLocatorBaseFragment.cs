/*
 * Runs a store-finder screen that shows the same stores as clustered pins on a Google map and as a
 * scrollable list, both fed from StoreLocatorViewModel. OnCreateView finds the views, builds and
 * connects a Play Services client and requests the map asynchronously. OnMapReady then sets up the
 * ClusterManager and enables the sort and filter buttons. OnResume watches view-model properties,
 * so location, search, filter and store-list changes flow through UpdateAdapter. UpdateAdapter
 * refreshes the list and, once the map is ready and measured, rebuilds the pins. Input handlers
 * are attached in OnResume and detached in OnPause and OnStop, and subclasses supply SetupUI and
 * ShowStoreView for their layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Com.Google.Maps.Android.Clustering;
using NorviVio.Adapters.StoreLocator;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Infrastructure;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using NGraphics;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using StoreType = TelmeZo.Enumerations.StoreType;

namespace NorviVio.Fragments.StoreLocator
{
    /// <summary>
    /// Store locator base fragment.
    /// </summary>
    public abstract class StoreLocatorBaseFragment : BaseViewModelFragment<StoreLocatorViewModel>, IOnMapReadyCallback, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, ClusterManager.IOnClusterClickListener, ClusterManager.IOnClusterItemClickListener, GoogleMap.IOnCameraMoveListener
    {
        /// <summary>
        /// The nearest sort order.
        /// </summary>
        private const int NEAREST_ORDER = 0;

        /// <summary>
        /// The A-Z sort order.
        /// </summary>
        private const int A_Z_ORDER = 1;

        /// <summary>
        /// The filter choice showing all stores.
        /// </summary>
        private const int ALL_WELVALIN_STORES = 0;

        /// <summary>
        /// The fallback text for the all stores filter.
        /// </summary>
        private const string All_WELVALIN_STORES_TEXT = "All";

        /// <summary>
        /// The map bounds.
        /// </summary>
        protected LatLngBounds searchResultsMapBounds;

        /// <summary>
        /// The view.
        /// </summary>
        protected View view;

        /// <summary>
        /// The map view.
        /// </summary>
        protected MapView mapView;

        /// <summary>
        /// The map.
        /// </summary>
        protected GoogleMap map;

        /// <summary>
        /// The google API client.
        /// </summary>
        protected GoogleApiClient googleApiClient;

        /// <summary>
        /// The cluster manager.
        /// </summary>
        protected ClusterManager clusterManager;

        /// <summary>
        /// The store locator recycler view.
        /// </summary>
        protected global::AndroidX.RecyclerView.Widget.RecyclerView storeLocatorRecyclerView;

        /// <summary>
        /// The store locator results table.
        /// </summary>
        protected NorviVio.Adapters.StoreLocator.StoreLocatorAdapter storeLocatorResultsAdapter;

        /// <summary>
        /// The store types button.
        /// </summary>
        protected Button storeTypesButton;

        /// <summary>
        /// The store sort button.
        /// </summary>
        protected Button storeSortButton;

        /// <summary>
        /// The remove image button.
        /// </summary>
        protected ImageButton removeImageButton;

        /// <summary>
        /// The list mode filters view.
        /// </summary>
        protected LinearLayout listModeFiltersView;

        /// <summary>
        /// The map view container layout.
        /// </summary>
        protected LinearLayout mapViewContainerLayout;

        /// <summary>
        /// The store loading view.
        /// </summary>
        protected WelvalinLoadingSpinnerView storeLoadingView;

        /// <summary>
        /// The frame layout.
        /// </summary>
        protected FrameLayout frameLayout;

        /// <summary>
        /// The store details frame layout.
        /// </summary>
        protected LinearLayout storeDetailsFrameLayout;

        /// <summary>
        /// The locate me container.
        /// </summary>
        protected RelativeLayout locateMeContainer;

        /// <summary>
        /// The locate me image button.
        /// </summary>
        protected ImageButton locateMeImageButton;

        /// <summary>
        /// The store locator renderer. Handles cluster rendering.
        /// </summary>
        protected StoreLocatorClusterRenderer storeLocatorRenderer;

        /// <summary>
        /// The search edit text.
        /// </summary>
        protected EditTextWithCustomFont searchEditText;

        /// <summary>
        /// Selected marker.
        /// </summary>
        private Tuple<Marker, StoreType> selectedMarker;

        /// <summary>
        /// The store view fragment.
        /// </summary>
        protected StoreLocatorStoreViewBaseFragment storeViewFragment;

        /// <summary>
        /// The distances generated.
        /// </summary>
        protected bool distancesGenerated;

        /// <summary>
        /// The current sort order.
        /// </summary>
        protected int currentSortOrder;

        /// <summary>
        /// The location map zoomed.
        /// </summary>
        protected bool locationNotZoomed;

        /// <summary>
        /// Whether the Map has been initialised
        /// </summary>
        protected bool mapReady;

        /// <summary>
        /// The current cluster items to display.
        /// </summary>
        private List<StoreLocatorClusterItem> clusterItemsToDisplay = new List<StoreLocatorClusterItem>();

        /// <summary>
        /// The cluster items to display.
        /// </summary>
        private List<StoreLocatorClusterItem> allCusterItems = new List<StoreLocatorClusterItem>();

        /// <summary>
        /// The store sort choices.
        /// </summary>
        private string[] storeSortChoices = new string[] { "Nearest", "A-Z" };

        /// <summary>
        /// The store type choices.
        /// </summary>
        private List<string> storeTypeChoices = new List<string>();

        /// <summary>
        /// Prevents the user from opening the dialog multiple times.
        /// </summary>
        private bool processStoreSortButtonClick = true;

        /// <summary>
        /// Prevents the user from opening the dialog multiple times.
        /// </summary>
        private bool processStoreTypeButtonClick = true;

        /// <summary>
        /// The single order choice dialog.
        /// </summary>
        private SingleChoiceDialogFragment singleOrderChoiceDialog;

        /// <summary>
        /// The single option store type choice dialog.
        /// </summary>
        private SingleChoiceDialogFragment singleStoreTypeChoiceDialog;

        /// <summary>
        /// The current selectedbranch identifier.
        /// </summary>
        protected string currentSelectedbranchId;

        /// <summary>
        /// The app center logging provider.
        /// </summary>
        private readonly IAppCenterLoggingProvider _appCenterLoggingProvider;

        /// <summary>
        /// The title.
        /// </summary>
        public override string Title
        {
            get { return "Store Locator"; }
        }

        /// <summary>
        /// The should reattach on rotate.
        /// </summary>
        public override bool ShouldReattachOnRotate
        {
            get{ return true; }
        }

        /// <summary>
        /// The last filter choice.
        /// </summary>
        protected int LastFilterChoice { get; set; }

        /// <summary>
        /// Value of Boolean indicating whether is list mode or not.
        /// </summary>
        protected bool ListIsVisible
        {
            // List mode is read only from the recycler view's visibility. The field must be set by
            // OnCreateView first, and after OnDestroy has cleared it this getter throws a
            // NullReferenceException.
            get { return this.storeLocatorRecyclerView.Visibility == ViewStates.Visible; }
        }

        /// <summary>
        /// Initializes a new instance of the StoreLocatorBaseFragment class.
        /// </summary>
        /// <param name="appCenterLoggingProvider">The app center logging provider.</param>
        public StoreLocatorBaseFragment(IAppCenterLoggingProvider appCenterLoggingProvider)
        {
            // The provider is kept for the Play Services connection callbacks and for the
            // icon-reset failure path, which report through TrackEvent.
            this._appCenterLoggingProvider = appCenterLoggingProvider;
        }

        #region Lifecycle

        /// <summary>
        /// The on resume.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // The MapView gets its lifecycle forwarded by hand; each lifecycle override in this
            // class passes the matching call on to it.
            this.mapView.OnResume();
            // Connecting on every resume pairs with the Disconnect in OnStop. OnConnected and
            // OnConnectionFailed set GoogleApiConnectionFailed, and that flag decides whether
            // UpdateAdapter and OnMapReady build pins.
            this.googleApiClient.Connect();

            // Each watcher reads the current view-model values when it runs rather than receiving
            // the changed value, so running a handler more than once gives the same result.
            this.ViewModel.WatchProperty("CurrentLocation", this.HandleCurrentLocationChanged);
            // Sorting waits for distances because the Nearest order compares
            // StoreSummary.Distance, which means little before distances exist.
            this.ViewModel.WatchProperty("DistancesGenerated", () =>
            {
                if (this.ViewModel.DistancesGenerated)
                {
                    this.SortStoreDataAndUpdateAdapter();
                }
            });
            this.ViewModel.WatchProperty("IsBusy", () =>
            {
                this.storeLoadingView.Visibility = this.ViewModel.IsBusy ? ViewStates.Visible : ViewStates.Gone;
            });
            // Search results replace the list only while search mode is on. The camera fits just
            // the first 20 results, which matches the 20 pins CreateClusterItems draws for a
            // search.
            this.ViewModel.WatchProperty("SearchStores", () =>
            {
                if (this.ViewModel.SearchStores != null && this.ViewModel.SearchModeActive)
                {
                    this.UpdateAdapter(this.ViewModel.SearchStores);
                    this.ZoomToStores(this.ViewModel.SearchStores?.Take(20));
                }
            });
            // A filter other than index 0 shows the filtered list and moves the camera to the
            // first store. Index 0 means all stores, so it is left to the Stores and SearchStores
            // paths.
            this.ViewModel.WatchProperty("FilteredStores", async () => 
            {
                if (this.ViewModel.FilteredStores != null && this.LastFilterChoice != ALL_WELVALIN_STORES)
                {
                    this.UpdateAdapter(this.ViewModel.FilteredStores);
                    await this.ZoomToFirstStore();
                }
            });

            // A store list that is already loaded is pushed to the adapter now, instead of waiting
            // for a Stores change.
            if (this.ViewModel.Stores != null && this.ViewModel.Stores.Count() > 0)
            {
                this.UpdateAdapter();
            }

            this.ViewModel.WatchProperty("Stores", () =>
            {
                this.UpdateAdapter();
            });

            // Runs the location handler once for a location that arrived before this resume. The
            // handler returns early while the map is still null.
            this.HandleCurrentLocationChanged();
            // Sets the spinner from the current IsBusy value, using the same rule as the IsBusy
            // watcher.
            this.storeLoadingView.Visibility = this.ViewModel.IsBusy ? ViewStates.Visible : ViewStates.Gone;

            // Handlers are attached here and detached in OnPause and again in OnStop. In C#
            // removing a handler that is not attached has no effect, so the second removal changes
            // nothing.
            this.storeLocatorResultsAdapter.ItemClick += this.StoreLocatorListItemClick;

            this.searchEditText.EditorAction += SearchEditText_EditorAction;
            this.searchEditText.TextChanged += this.SearchEditText_TextChanged;

            this.storeSortButton.Click += StoreSortButton_Click;
            this.storeTypesButton.Click += StoreTypesButton_Click;

            this.removeImageButton.Click += this.RemoveImageButton_Click;

            // The container and the button inside it share one handler, so a tap on either one
            // recentres the map.
            this.locateMeContainer.Click += this.LocateMeImageButton_Click;
            this.locateMeImageButton.Click += this.LocateMeImageButton_Click;

        }

        /// <summary>
        /// Zooms to the first store in the matching searchResults or FilteredState.
        /// </summary>
        /// <returns>The task.</returns>
        private async Task ZoomToFirstStore() {
            try
            {
                // Search results take priority over the filtered list. If neither has a first
                // store, the camera stays where it is.
                var storeSummary = this.ViewModel?.SearchStores.FirstOrDefault() ?? this.ViewModel?.FilteredStores.FirstOrDefault();
                if (storeSummary != null)
                {
                    // Reverse-geocodes the store's own coordinates with at most one result. It
                    // then moves the camera, without animation, to that address's coordinates at
                    // zoom 12 through SetMapLocation.
                    var addressesList = await new Geocoder(this.Activity).GetFromLocationAsync((double)storeSummary.Details.Latitude, (double)storeSummary.Details.Longitude, 1);
                    // The as-cast reuses the result when it is already an array, so ToArray runs
                    // only for other sequence types.
                    var enumerable = addressesList as Address[] ?? addressesList.ToArray();
                    if (enumerable.Count() > 0)
                    {
                        this.SetMapLocation(new LatLng(enumerable.First().Latitude, enumerable.First().Longitude),false);
                    }
                }
            }
            catch
            {
                // Do nothing as some devices may not have a geocode service, so can be safely ignored.
            }
        }

        /// <summary>
        /// Zooms to the stores.
        /// </summary>
        /// <param name="stores">Stores.</param>
        private void ZoomToStores(IEnumerable<StoreSummary> stores) {
            // Null or empty input leaves the camera unchanged.
            if (stores != null && stores.Count() > 0)
            {
                // BuildBounds writes into searchResultsMapBounds instead of returning a value, so
                // the field is read back just after the call.
                this.BuildBounds(stores);

                if (this.searchResultsMapBounds != null)
                {
                    // When bounds are given, SetMapLocation ignores the null location and animates
                    // the camera to fit the box with 100 px padding.
                    this.SetMapLocation(null, true, this.searchResultsMapBounds);
                }
            }
        }


        /// <summary>
        /// Builds the bounds.
        /// </summary>
        /// <param name="stores">Stores.</param>
        private void BuildBounds(IEnumerable<StoreSummary> stores) {
            if (stores == null || stores.Count() == 0)
            {
                return;
            }

            // The builder grows one box to cover every point included. For example, stores at
            // (51.5, -0.1) and (53.4, -2.2) give a south-west corner of (51.5, -2.2) and a
            // north-east corner of (53.4, -0.1).
            var builder = new LatLngBounds.Builder();

            stores?.Select(s => new LatLng((double)s.Details.Latitude, (double)s.Details.Longitude))?.ToList()?.ForEach(l =>
            {
                builder.Include(l);
            });

            // Build needs at least one included point, which the empty check at the top of this
            // method guarantees.
            this.searchResultsMapBounds = builder.Build();
        }

        /// <summary>
        /// Handles the current location changed.
        /// </summary>
        private async void HandleCurrentLocationChanged()
        {
            // Both OnResume and OnMapReady call this, and it acts only once a map and a location
            // both exist, so whichever of the two comes last does the work.
            if (this.map == null || this.ViewModel.CurrentLocation == null)
            {
                return;
            }

            // Past the guard the location is non-null, so these two lines turn the built-in
            // my-location button off and the location layer on.
            this.map.UiSettings.MyLocationButtonEnabled = this.ViewModel.CurrentLocation == null;
            this.map.MyLocationEnabled = this.ViewModel.CurrentLocation != null;

            // Animates the camera to the user's position at zoom 12.
            this.SetMapLocation(new LatLng(this.ViewModel.CurrentLocation.Latitude, this.ViewModel.CurrentLocation.Longitude), true);

            // Distances are generated after the camera move has started. The Nearest sort depends
            // on them, since it compares StoreSummary.Distance.
            await this.ViewModel.GenerateDistanceValuesForAllStoreSummaries();
        }

        /// <summary>
        /// The on start.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            // When the fragment becomes visible with a search still active, the camera returns to
            // the first 20 results.
            if (this.ViewModel.SearchModeActive)
            {
                this.ZoomToStores(this.ViewModel.SearchStores?.Take(20));
            }

            this.HidePrimaryNavigation = true;

            // The visible-password variation together with the no-suggestions flag keeps the
            // keyboard from offering word suggestions for store searches.
            this.searchEditText.InputType = InputTypes.TextVariationVisiblePassword | InputTypes.TextFlagNoSuggestions;
        }

        /// <summary>
        /// The on pause.
        /// </summary>
        public override void OnPause()
        {
            // Handlers are detached before base.OnPause, so no click, text or list event reaches
            // the fragment while it is paused.
            this.searchEditText.EditorAction -= SearchEditText_EditorAction;
            this.searchEditText.TextChanged -= this.SearchEditText_TextChanged;
            this.storeLocatorResultsAdapter.ItemClick -= this.StoreLocatorListItemClick;
            this.storeSortButton.Click -= StoreSortButton_Click;
            this.storeTypesButton.Click -= StoreTypesButton_Click;
            this.removeImageButton.Click -= this.RemoveImageButton_Click;
            this.locateMeImageButton.Click -= this.LocateMeImageButton_Click;
            this.locateMeContainer.Click -= this.LocateMeImageButton_Click;

            base.OnPause();
            // The map is paused after the base fragment.
            this.mapView.OnPause();
        }

        /// <summary>
        /// The on destroy.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            // The MapView and the client are shut down before their fields are cleared below,
            // because both calls need the live objects.
            this.mapView.OnDestroy();
            this.googleApiClient?.Disconnect();

            // Dropping the references lets the views, map, dialogs and lists be released along
            // with the fragment. OnCreateView assigns the view and map fields again for a new
            // view.
            this.clusterManager = null;
            this.clusterItemsToDisplay = null;
            this.allCusterItems = null;
            this.view = null;
            this.mapView = null;
            this.map = null;
            this.googleApiClient = null;
            this.storeLocatorRecyclerView = null;
            this.storeLocatorResultsAdapter = null;
            this.storeTypesButton = null;
            this.storeSortButton = null;
            this.removeImageButton = null;
            this.listModeFiltersView = null;
            this.storeLoadingView = null;
            this.frameLayout = null;
            this.storeDetailsFrameLayout = null;
            this.locateMeImageButton = null;
            this.locateMeContainer = null;
            this.storeLocatorRenderer = null;
            this.searchEditText = null;
            this.selectedMarker = null;
            this.singleOrderChoiceDialog = null;
            this.singleStoreTypeChoiceDialog = null;
            this.storeViewFragment = null;
            this.storeSortChoices = null;
            this.storeTypeChoices = null;
        }

        /// <summary>
        /// The on low memory.
        /// </summary>
        public override void OnLowMemory()
        {
            base.OnLowMemory();
            this.mapView.OnLowMemory();
        }

        /// <summary>
        /// The on stop.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            // A Java RuntimeException from any step ends the cleanup early; it is caught here and
            // does not fail the stop.
            try
            {
                // The pins are reset so the next start rebuilds them from scratch: items leave the
                // ClusterManager and both item lists, and the saved search bounds are dropped.
                this.googleApiClient.Disconnect();
                clusterManager?.ClearItems();
                clusterItemsToDisplay?.Clear();
                allCusterItems?.Clear();
                searchResultsMapBounds = null;
                this.storeLocatorResultsAdapter.ItemClick -= this.StoreLocatorListItemClick;
                this.searchEditText.EditorAction -= SearchEditText_EditorAction;
                this.searchEditText.TextChanged -= this.SearchEditText_TextChanged;
                // Closes any keyboard left open by the search box.
                this.HideKeyboard();

                this.storeSortButton.Click -= StoreSortButton_Click;
                this.storeTypesButton.Click -= StoreTypesButton_Click;

                this.removeImageButton.Click -= this.RemoveImageButton_Click;

                this.locateMeImageButton.Click -= this.LocateMeImageButton_Click;
                this.locateMeContainer.Click -= this.LocateMeImageButton_Click;

                // Clearing the listeners detaches this fragment from the cluster manager and map.
                // SetupClusterManager attaches them again the next time OnMapReady or
                // UpdateAdapter calls it.
                clusterManager?.SetOnClusterClickListener(null);
                clusterManager?.SetOnClusterItemClickListener(null);
                map?.SetOnCameraChangeListener(null);
                map?.SetOnMarkerClickListener(null);

            }
            catch (Java.Lang.RuntimeException ex)
            {
                //do nothing
            }
        }

        /// <summary>
        /// The on save instance state.
        /// </summary>
        /// <param name="outState">Out state.</param>
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The MapView stores its state in the same bundle that OnCreateView later passes to
            // mapView.OnCreate.
            this.mapView.OnSaveInstanceState(outState);
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Sets up UI.
        /// </summary>
        /// <param name="view">View.</param>
        protected abstract void SetupUI(View view);

        /// <summary>
        /// Shows the store view.
        /// </summary>
        protected abstract void ShowStoreView();

        #endregion

        #region OnCreate

        /// <summary>
        /// Raises the create view event.
        /// </summary>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base class inflates the layout, and every FindViewById below searches inside
            // that view.
            this.view = base.OnCreateView(inflater, container, savedInstanceState);

            // Setup the google play service api client
            this.googleApiClient = null;
            this.map = null;
            this.mapView = null;
            this.clusterManager = null;
            // The client requests only the LocationServices API and reports back through this
            // fragment's OnConnected, OnConnectionSuspended and OnConnectionFailed.
            this.googleApiClient = new GoogleApiClient.Builder(this.Activity).AddApi(LocationServices.API)
            .AddConnectionCallbacks(this).AddOnConnectionFailedListener(this).Build();
            this.googleApiClient.Connect();

            // Setup the map 
            this.mapView = this.view.FindViewById<MapView>(Resource.Id.map);
            // OnCreate must receive the saved state before GetMapAsync. The map arrives later in
            // OnMapReady, so the map field stays null until then.
            this.mapView.OnCreate(savedInstanceState);
            this.mapView.GetMapAsync(this);

            this.frameLayout = this.view.FindViewById<FrameLayout>(Resource.Id.StoreLocatorFrameLayout);

            // Setup the store locator list
            this.storeLocatorRecyclerView = this.view.FindViewById<RecyclerView>(Resource.Id.storeLocatorRecyclerView);
            var lln = new LinearLayoutManager(this.Activity);
            // The single-argument LinearLayoutManager lays rows out vertically.
            this.storeLocatorRecyclerView.SetLayoutManager(lln);

            // The adapter starts without data; UpdateAdapter assigns storeItems from OnResume and
            // from the watchers.
            this.storeLocatorResultsAdapter = new StoreLocatorAdapter();
            this.storeLocatorRecyclerView.SetAdapter(this.storeLocatorResultsAdapter);
            this.listModeFiltersView = this.view.FindViewById<LinearLayout>(Resource.Id.listModeFiltersView);
            this.storeTypesButton = this.view.FindViewById<Button>(Resource.Id.storeTypesButton);
            // Both buttons stay disabled until OnMapReady enables them, so the sort and filter
            // dialogs cannot open before the map exists.
            this.storeTypesButton.Enabled = false;
            this.storeSortButton = this.view.FindViewById<Button>(Resource.Id.storeSortButton);
            this.storeSortButton.Enabled = false;
            this.storeLoadingView = this.view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.storeLoadingView);

            this.searchEditText = this.view.FindViewById<EditTextWithCustomFont>(Resource.Id.storeSearchEditText);
            this.storeDetailsFrameLayout = this.view.FindViewById<LinearLayout>(Resource.Id.storeView);
            this.mapViewContainerLayout = this.view.FindViewById<LinearLayout>(Resource.Id.mapViewContainer);

            var searchButton = this.view.FindViewById<ImageView>(Resource.Id.searchIconImageView);
            // The search icon comes from the view model and is cast to BitmapImage; if any other
            // image type comes back, the cast throws InvalidCastException.
            searchButton.SetImageBitmap(((BitmapImage)this.ViewModel.SearchIconImage).Bitmap);

            this.removeImageButton = this.view.FindViewById<ImageButton>(Resource.Id.removeImageButton);
            // The close and locate-me icons are rasterised from SVG at 14 dp and 24 dp through the
            // shared ISvgProvider.
            this.removeImageButton.SetImageBitmap(((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIcon", 14, 14, UnitType.Dp)).Bitmap);

            this.locateMeContainer = this.view.FindViewById<RelativeLayout>(Resource.Id.locateMe);
            this.locateMeImageButton = this.view.FindViewById<ImageButton>(Resource.Id.locateMeImageButton);
            this.locateMeImageButton.SetImageBitmap(((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("LocateMe", 24, 24, UnitType.Dp)).Bitmap);
            // SetupUI runs last, so subclasses can use every field found above.
            this.SetupUI(this.view);

            return this.view;
        }


        #endregion

        #region OnMapReady Callbacks

        /// <summary>
        /// Raises the map ready event.
        /// </summary>
        /// <param name="googleMap">Google map.</param>
        public void OnMapReady(GoogleMap googleMap)
        {
            // A new map has no markers, so any earlier selection is dropped.
            this.selectedMarker = null;
            this.map = googleMap;
            this.map.MapType = GoogleMap.MapTypeNormal;
            // mapReady must be set before SetupClusterManager runs, because that method returns
            // early while the flag is false.
            mapReady = true;

            // Picks up a location that arrived before the map did.
            this.HandleCurrentLocationChanged();
            this.SetupClusterManager();
            // A store list that came before the map gets its pins now, as UpdateAdapter waits for the map.
            if (!ViewModel.GoogleApiConnectionFailed && this.mapView.IsLaidOut)
            {
                this.CreateClusterItems();
            }

            // Sorting and filtering are allowed from this point on, once the map and cluster
            // manager exist.
            this.storeTypesButton.Enabled = true;
            this.storeSortButton.Enabled = true;
        }
        #endregion

        #region Google API Callbacks



        /// <summary>
        /// Raises the connected event.
        /// </summary>
        /// <param name="connectionHint">Connection hint.</param>
        public void OnConnected(Bundle connectionHint)
        {
            // Clearing the flag lets the next UpdateAdapter build pins again.
            this.ViewModel.GoogleApiConnectionFailed = false;
        }

        /// <summary>
        /// Raises the connection suspended event.
        /// </summary>
        /// <param name="cause">Cause.</param>
        public void OnConnectionSuspended(int cause)
        {
            // The suspension cause code is written to the console and sent as the event text
            // through the logging provider.
            Console.WriteLine("GooglePlayServices Connection Suspended: {0}", cause);
            _appCenterLoggingProvider.TrackEvent(nameof(StoreLocatorBaseFragment), cause.ToString(),
                    itemNumber: null, methodName: nameof(OnConnectionSuspended), key: "", value: "");
        }

        /// <summary>
        /// Raises the connection failed event.
        /// </summary>
        /// <param name="result">Result.</param>
        public void OnConnectionFailed(ConnectionResult result)
        {
            Console.WriteLine("GooglePlayServices Connection Failed: {0}", result);
            _appCenterLoggingProvider.TrackEvent(nameof(StoreLocatorBaseFragment), result.ToString(),
                    itemNumber: null, methodName: nameof(OnConnectionFailed), key: "", value: "");
           // Marking the failure stops UpdateAdapter and OnMapReady from building pins, but the
           // list still updates.
           ViewModel.GoogleApiConnectionFailed = true;
        }

        #endregion

        #region Clusters

        /// <summary>
        /// Setups the cluster manager.
        /// </summary>
        private void SetupClusterManager()
        {
            try
            {

                // In this specific instance the OnMapReady fires before the view is ready, 
                // So we must prevent the application trying to set the map.
                if (!mapReady)
                {
                    return;
                }

                // The manager and renderer are created once per map and then reused. The listeners
                // are attached on every call because OnStop clears them.
                if (clusterManager == null)
                {
                    clusterManager = new ClusterManager(Activity, this.map);
                    this.storeLocatorRenderer = new StoreLocatorClusterRenderer(Activity, this.map, clusterManager);
                    clusterManager.Renderer = this.storeLocatorRenderer;
                    // The non-hierarchical distance algorithm groups pins by their distance on
                    // screen at the current zoom. That is why OnCameraMove asks for a new
                    // clustering pass.
                    clusterManager.Algorithm = new Com.Google.Maps.Android.Clustering.Algo.NonHierarchicalDistanceBasedAlgorithm();
                }


                clusterManager.SetOnClusterClickListener(this);
                clusterManager.SetOnClusterItemClickListener(this);
                map.SetOnCameraMoveListener(this);
                // The map passes marker taps to the ClusterManager, which routes them to
                // OnClusterClick or OnClusterItemClick.
                map.SetOnMarkerClickListener(clusterManager);
            }
            catch (Java.Lang.RuntimeException ex)
            {
                //do nothing
            }
        }

        /// <summary>
        /// Creates the cluster items.
        /// </summary>
        private void CreateClusterItems()
        {
            bool limit20Stores = false;

            // Existing pins are kept when there is no store list or no map yet, so an early call
            // does not wipe them.
            if (clusterItemsToDisplay?.Count > 0 && (ViewModel.Stores == null || !mapReady))
            {
                return;
            }
            else if (this.clusterManager == null || (this.ViewModel.Stores == null && this.ViewModel.SearchStores == null))
            {
                return;
            }

            // The manager and both lists are cleared together, so all three describe the same
            // rebuild.
            this.clusterManager.ClearItems();
            clusterItemsToDisplay.Clear();
            allCusterItems.Clear();

            List<StoreSummary> stores = null;
            // A search list, whether active or left over, takes precedence and its pins are capped
            // at 20. For example, 35 results give 35 entries in allCusterItems but only indices 0
            // to 19 on the map.
            if (this.ViewModel.SearchModeActive || this.ViewModel.SearchStores != null)
            {
                stores = new List<StoreSummary>(this.ViewModel.SearchStores);
                limit20Stores = true;
            }
            else
            {
                stores = this.ViewModel.Stores;
            }

            for (int i = 0; i < stores.Count(); i++)
            {
                var store = stores[i];

                // Only the first listed type chooses the pin icon. A store with no types gets 0
                // from FirstOrDefault and is drawn as Fashion.
                var storeTypeId = store.Details.StoreTypes.FirstOrDefault();
                if (storeTypeId == 0) { storeTypeId = StoreType.Fashion.GetHashCode(); }

                // Enum.ToObject also accepts ids that have no named member, and these pass through
                // as unnamed StoreType values.
                var storeType = (StoreType)(Enum.ToObject(typeof(StoreType), storeTypeId));
                var clusterItem = new StoreLocatorClusterItem((double)store.Details.Latitude, (double)store.Details.Longitude, storeType, store.BranchId);
                allCusterItems.Add(clusterItem);
                if (!limit20Stores || i < 20) {
                    this.clusterManager.AddItem(clusterItem);
                    clusterItemsToDisplay.Add(clusterItem);
                }
            }



            ((Activity)Activity).RunOnUiThread(() =>
           {
               // Cluster redraws the markers, so it is posted to the activity's UI thread.
               this.clusterManager.Cluster();
           });

        }
        #endregion

        #region UI Methods

        /// <summary>
        /// Updates the adapter.
        /// </summary>
        protected void UpdateAdapter(List<StoreSummary> stores = null)
        {
            //We used for filter/sort so we can set the data to the one we need to use
            if (stores == null)
            {
                // With no list passed in, a non-zero filter shows FilteredStores, then an active
                // search shows SearchStores, and otherwise the full Stores list is used. For
                // example, filter 2 during a search still shows FilteredStores.
                if (this.LastFilterChoice != ALL_WELVALIN_STORES)
                {
                    stores = this.ViewModel.FilteredStores;
                }
                else if (this.ViewModel.SearchModeActive)
                {
                    stores = this.ViewModel?.SearchStores ?? new List<StoreSummary>();
                }
                else
                {
                    stores = this.ViewModel?.Stores ?? new List<StoreSummary>();
                }
            }

            // This list is the one that SortStoreDataAndUpdateAdapter later sorts in place.
            this.storeLocatorResultsAdapter.storeItems = stores;
            this.storeLocatorResultsAdapter.NotifyDataSetChanged();
            // Pins are only rebuilt when Play Services connected, the map is ready and its view has
            // been measured; otherwise only the list is refreshed and the map keeps its previous pins.
            if(!ViewModel.GoogleApiConnectionFailed && mapReady && this.mapView.IsLaidOut)
            {
                   // SetupClusterManager runs first, so CreateClusterItems finds a manager.
                   this.SetupClusterManager();
                   this.CreateClusterItems();
            }

        }

        /// <summary>
        /// Sets the map location to the user location.
        /// </summary>
        protected void SetMapLocation(LatLng location, bool zoom, LatLngBounds bounds = null)
        {
            // With null bounds the camera centres on the location at zoom 12. With bounds it fits
            // the box with 100 px padding and ignores the location.
            var update = bounds == null ? 
                CameraUpdateFactory.NewLatLngZoom(location, 12) : 
                CameraUpdateFactory.NewLatLngBounds(bounds, 100);
            
            // The keyboard is hidden on every camera change, so it does not cover the map after a
            // search.
            this.HideKeyboard();
            if (zoom)
            {
                this.map.AnimateCamera(update);
            }
            else
            {
                this.map.MoveCamera(update);
            }
        }
        #endregion

        #region Cluster
        public bool OnClusterClick(ICluster cluster)
        {
            // Zooms in two levels, rounded down, over 300 ms; for example, zoom 10.6 becomes
            // floor(12.6) = 12. Returning true stops the map's default marker handling.
            this.map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(cluster.Position, (float)Math.Floor(this.map.CameraPosition.Zoom + 2)), 300, null);
            return true;
        }
        #endregion

        #region On Camera Move

        public void OnCameraMove()
        {
            // Reclusters on every camera move, so groups split and merge as the zoom changes.
            this.clusterManager.Cluster();
        }
        #endregion

        #region Data Sorting

        /// <summary>
        /// Sorts the store data and update the adapter.
        /// </summary>
        private void SortStoreDataAndUpdateAdapter()
        {

            // Sorts the adapter's current list in place. A sort order other than 0 or 1 leaves the
            // order unchanged.
            switch (this.currentSortOrder)
            {
                case NEAREST_ORDER:
                    // Nearest sorts by Distance in ascending order; for example, a store at 0.4
                    // comes before one at 2.1.
                    this.storeLocatorResultsAdapter.storeItems.Sort(
                        (StoreSummary x, StoreSummary y) =>
                        {
                            return x.Distance.CompareTo(y.Distance);
                        }
                        );

                    this.storeLocatorResultsAdapter.NotifyDataSetChanged();
                    // Scrolls to the top so the new first item is in view.
                    this.storeLocatorRecyclerView.SmoothScrollToPosition(0);
                    break;
                case A_Z_ORDER:
                    this.storeLocatorResultsAdapter.storeItems.Sort(
                        (StoreSummary x, StoreSummary y) =>
                        {
                            // String.Compare is culture-sensitive and puts null names before any
                            // text.
                            return String.Compare(x.BranchName, y.BranchName);
                        }
                        );

                    this.storeLocatorResultsAdapter.NotifyDataSetChanged();
                    this.storeLocatorRecyclerView.SmoothScrollToPosition(0);
                    break;
            }
        }

        /// <summary>
        /// Sorts the store data by the selected store type.
        /// </summary>
        /// <param name="storeType">Chosen store type.</param>
        /// <param name="stores">Stores</param>
        private void FilterStoreDataByStoreType(TelmeZo.Models.StoreType storeType, List<StoreSummary> stores)
        {
            // The literal type name decides the no-filter case: that name shows every store passed
            // in. Otherwise a store is kept only when its StoreTypes contains the chosen id.
            if (storeType.Name == "All UK Stores")
            {
                this.UpdateAdapter(stores);
                this.SortStoreDataAndUpdateAdapter();
            }
            else
            {
                this.UpdateAdapter(stores.FindAll(s => s.Details.StoreTypes.Count > 0 && s.Details.StoreTypes.Contains(storeType.Id)));
                this.SortStoreDataAndUpdateAdapter();
            }

        }
        #endregion

        #region OnClusterItemClick Callback

        /// <summary>
        /// Raises the cluster item click event.
        /// </summary>
        /// <param name="item">Item.</param>
        public bool OnClusterItemClick(Java.Lang.Object item)
        {
            // List clicks also arrive here, carrying a StoreLocatorClusterItem taken from
            // allCusterItems.
            var clusterItem = (item as StoreLocatorClusterItem);

            // The store is looked up by BranchId in the full Stores list only. Returning false
            // when nothing matches leaves the tap to the map's default marker handling.
            var store = this.ViewModel?.Stores.Find(s => s.BranchId == clusterItem.BranchId);

            if (store == null)
            {
                return false;
            }

            currentSelectedbranchId = store.BranchId;
            this.ShowStoreView();
            // The store view opens first, and then the camera animates to the store at zoom 12.
            this.SetMapLocation(new LatLng((double)store.Details.Latitude, (double)store.Details.Longitude), true);

            // When the renderer returns no marker, the highlight stays as it was, but the store
            // view still opens.
            var newMarker = this.storeLocatorRenderer.GetMarker(clusterItem);
            if (newMarker != null)
            {
                // The previous pin goes back to its own type's bitmap before the new pin is
                // highlighted. The AllStore fallback is used only when no earlier type is stored.
                this.selectedMarker?.Item1?.SetIcon(storeLocatorRenderer?.GetStoreBitMap(this.selectedMarker?.Item2 ?? StoreType.AllStore));

                // Set new marker as selected marker
                this.selectedMarker = new Tuple<Marker, StoreType>(newMarker, clusterItem.StoreType);
                // The selected pin uses a 40 by 50 dp SVG icon. Its store type is kept beside the
                // marker, so RemoveStoreSelectedIcon can restore the normal icon later.
                newMarker.SetIcon(BitmapDescriptorFactory.FromBitmap(((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("StoreMapPinIconSelected", 40, 50, UnitType.Dp)).Bitmap));
            }
            return true;
        }
        #endregion

        #region StoreView

        /// <summary>
        /// The on close button pressed.
        /// </summary>
        protected virtual void OnCloseButtonPressed(bool tabletView = false)
        {
            // The child store view is removed and the highlighted pin reset before the layout is
            // restored.
            this.RemoveStoreView();

            this.RemoveStoreSelectedIcon();
            // Tablet layouts hide the details frame. Phone layouts show the map again, and in
            // landscape they also make the map and frame fill their parents.
            if (tabletView)
            {
                this.frameLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                this.mapView.Visibility = ViewStates.Visible;
                if (this.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    this.storeDetailsFrameLayout.Visibility = ViewStates.Visible;
                    var mapParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    this.mapView.LayoutParameters = mapParams;
                    this.frameLayout.LayoutParameters = mapParams;
                }
            }
            this.ViewModel.StoreViewOpen = false;
            // The locate-me control reappears once the store view is closed.
            this.locateMeContainer.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Removes the store selected icon.
        /// </summary>
        protected void RemoveStoreSelectedIcon()
        {
            try
            {
                // The selection tuple is kept, so only the marker's icon changes here.
                if (this.selectedMarker != null)
                {
                    this.selectedMarker.Item1.SetIcon(this.storeLocatorRenderer.GetStoreBitMap(this.selectedMarker.Item2));
                }
            }
            catch (Java.Lang.IllegalArgumentException ex)
            {
                // If resetting the icon fails, the failure is reported and logged, and the marker
                // keeps its current icon.
                _appCenterLoggingProvider.TrackEvent("StoreLocator", ex.Message, null, "RemoveStoreSelectedIcon", "", "");

                Log.Error(nameof(StoreLocatorBaseFragment), "Failed to replace selected store icon with original");
            }
        }
        #endregion

        #region List Callbacks

        /// <summary>
        /// Opens the store details view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="branchId">BranchId.</param>
        private void StoreLocatorListItemClick(object sender, string branchId)
        {
            // The branch id is recorded even when no pin matches it.
            currentSelectedbranchId = branchId;
            // allCusterItems holds every store from the last rebuild, including search results
            // beyond the 20 pins shown, so list rows past that limit still find their item.
            var clusterItem = this.allCusterItems?.Find(clusterItem => clusterItem?.BranchId == branchId);

            if (clusterItem != null) {
                this.OnClusterItemClick(clusterItem);
            }
        }

        #endregion

        #region Search Text
        /// <summary>
        /// Fades the clear button in when text appears and out when the box empties, but only when
        /// its visibility actually changes. Typed text is black, and the empty state is grey.
        /// </summary>
        private void SearchEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            var fadeIn = AnimationUtils.LoadAnimation(this.Activity, Android.Resource.Animation.FadeIn);
            var fadeOut = AnimationUtils.LoadAnimation(this.Activity, Android.Resource.Animation.FadeOut);
            if ((sender as EditText).Text.Length > 0)
            {
                if (this.removeImageButton.Visibility != ViewStates.Visible)
                {
                    this.HideAndShowRemoveTextButton(animation: fadeIn, state: ViewStates.Visible);
                }
                this.searchEditText.SetTextColor(Android.Graphics.Color.Black);
            }
            else
            {
                if (this.removeImageButton.Visibility != ViewStates.Gone)
                {
                    this.HideAndShowRemoveTextButton(animation: fadeOut, state: ViewStates.Gone);
                }

                this.searchEditText.SetTextColor(Android.Graphics.Color.ParseColor("#7E7E7E"));
            }
        }

        private void HideAndShowRemoveTextButton(Animation animation, ViewStates state)
        {
            this.removeImageButton.Animation = animation;
            this.removeImageButton.Visibility = state;
        }

        private void RemoveImageButton_Click(object sender, EventArgs e)
        {
            // Clearing the text fires TextChanged, which fades the clear button out.
            this.searchEditText.Text = "";
            // We fire the editor action if user selects the little x to delete search text, this just hides the keyboard asap, as clears search aswell.
            if (!this.searchEditText.HasFocus)
            {
                HideKeyboard();
            }
            // The search state is dropped in the view model and the local bounds are cleared, then
            // the list goes back to the full Stores list.
            this.ViewModel.RemoveSearchState();

            this.searchResultsMapBounds = null;
            this.UpdateAdapter(this.ViewModel.Stores);
        }

        private async void SearchEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Handled starts as false, so editor actions other than the three below fall through
            // to the default handling.
            e.Handled = false;

            // Only Search, Go and Unspecified start a search; Unspecified is what the return key
            // sends.
            if (e.ActionId == ImeAction.Search ||   // Search Icon
                e.ActionId == ImeAction.Go ||       // Go Icon. e.g. Android search on Samsung devices
                e.ActionId == ImeAction.Unspecified) // Return key pressed
            {
                // An empty box ends the action without searching, but the action is still marked
                // as handled.
                if (!String.IsNullOrEmpty(this.searchEditText.Text))
                {
                    // The query is tied to the UK; for example, 'Leeds' is geocoded as 'Leeds,
                    // United Kingdom'.
                    var ukLocation = $"{this.searchEditText.Text}, United Kingdom";
                    HideKeyboard();
                    (sender as EditText).ClearFocus();

                    var position = await GetPositionFromAddress(ukLocation);

                    // When no position is found, distances are not recalculated, but the search is
                    // still tracked and the list still scrolls to the top.
                    if (position != null && position.Latitude != null && position.Longitude != null)
                    {
                        await this.ViewModel.CalculateDistancesFromPosition(position);
                    }

                    Analytics.TrackEvent("Store Locator", "Select", $"store-search-for-{ukLocation}");
                    this.storeLocatorRecyclerView.SmoothScrollToPosition(0);
                }

                e.Handled = true;
            }
        }
        #endregion


        #region StoreView

        /// <summary>
        /// Closes the fragment
        /// </summary>
        protected void RemoveStoreView()
        {
            // Pops the child back stack and removes the fragment directly. It then makes the map
            // and frame fill their parents and clears the container padding when a container
            // exists.
            if (this.storeViewFragment != null)
            {
                this.ChildFragmentManager.PopBackStack();

                this.ChildFragmentManager
                    .BeginTransaction()
                    .Remove(this.storeViewFragment)
                    .Commit();
                this.storeViewFragment = null;
                this.ViewModel.StoreViewOpen = false;
                if (this.mapViewContainerLayout != null)
                {
                    var mapParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    this.mapView.LayoutParameters = mapParams;
                    this.frameLayout.LayoutParameters = mapParams;
                    this.mapViewContainerLayout.SetPadding(0, 0, 0, 0);
                }
            }
        }

        private void LocateMeImageButton_Click(object sender, EventArgs e)
        {
            // Move map location to the users location or refocus the map
            if (this.ViewModel.CurrentLocation != null)
            {
                // The first target found wins: the user's location at zoom 12, else the first 20
                // search results, else every filtered store, else the first 600 stores. The tap is
                // tracked even when there is nothing to show.
                this.SetMapLocation(new LatLng(this.ViewModel.CurrentLocation.Latitude, this.ViewModel.CurrentLocation.Longitude), true);
            }
            else if (this.ViewModel.SearchStores != null)
            {
                this.ZoomToStores(this.ViewModel.SearchStores.Take(20));
            }
            else if (this.ViewModel.FilteredStores != null)
            {
                this.ZoomToStores(this.ViewModel.FilteredStores);
            }
            else if (this.ViewModel.Stores != null)
            {
                this.ZoomToStores(this.ViewModel.Stores.Take(600));
            }
            Analytics.TrackEvent("Store Locator", "Select", $"find-current-location-cta-selected");
        }

        /// <summary>
        /// Handles the store sort button click, this opens up the order choice dialog.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void StoreSortButton_Click(object sender, EventArgs e)
        {
            // The flag blocks a second dialog while one is open. SortByOrder or the cancel handler
            // resets it.
            if (this.processStoreSortButtonClick)
            {
                // The dialog opens on the current order. Choice indices match storeSortChoices,
                // where 0 is Nearest and 1 is A-Z, as in NEAREST_ORDER and A_Z_ORDER.
                this.singleOrderChoiceDialog = new SingleChoiceDialogFragment(this.storeSortChoices, this.Activity, this.currentSortOrder, "Choose Order");
                this.singleOrderChoiceDialog.ChoiceSelected += this.SortByOrder;
                this.singleOrderChoiceDialog.CancelSelected += SingleOrderChoiceDialog_CancelSelected;
                this.singleOrderChoiceDialog.Show(this.FragmentManager, "sortSortButton");
            }

            this.processStoreSortButtonClick = false;
        }

        /// <summary>
        /// Sorts stores by order i.e. Nearest then like dropdown options.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="choice">Choice.</param>
        private void SortByOrder(object sender, int choice)
        {
            // Unsubscribing stops this dialog from calling the handler again for a later choice.
            this.singleOrderChoiceDialog.ChoiceSelected -= this.SortByOrder;

            this.currentSortOrder = choice;
            // The button label shows the chosen order, for example 'A-Z' for choice 1, and the
            // same text forms the analytics label.
            this.storeSortButton.Text = this.storeSortChoices[choice];

            Analytics.TrackEvent("Store Locator", "Sort", $"store-locator-sort-by-{this.storeSortButton.Text}-option-selected");

            // Re-sorts the list currently shown in the new order and scrolls back to the top.
            this.SortStoreDataAndUpdateAdapter();

            this.processStoreSortButtonClick = true;
        }

        /// <summary>
        /// Handles the store type sort button clicked, loads the dialog.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void StoreTypesButton_Click(object sender, EventArgs e)
        {
            if (this.processStoreTypeButtonClick)
            {
                // Type names are copied from the view model once, in StoresTypes order, so a
                // dialog index matches a position in StoresTypes.
                if (this.storeTypeChoices.Count == 0)
                {
                    this.ViewModel.StoresTypes?.ForEach(storeType =>
                    {
                        this.storeTypeChoices.Add(storeType.Name);
                    });
                }

                this.singleStoreTypeChoiceDialog = new SingleChoiceDialogFragment(this.storeTypeChoices.ToArray(), this.Activity, this.ViewModel.CurrentStoreType, "Stores");
                this.singleStoreTypeChoiceDialog.ChoiceSelected += this.SortByStoreType;
                this.singleStoreTypeChoiceDialog.CancelSelected += SingleStoreTypeChoiceDialog_CancelSelected;
                this.singleStoreTypeChoiceDialog.Show(this.FragmentManager, "sortTypeButton");
                // The button stays disabled until a choice or a cancel enables it again.
                this.storeTypesButton.Enabled = false;
            }

            this.processStoreTypeButtonClick = false;
        }

        /// <summary>
        /// Sorts the store by store type chosen.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="choice">Choice.</param>
        protected void SortByStoreType(object sender, Int32 choice)
        {
            if (this.storeTypeChoices.Count > 0)
            {
                this.singleStoreTypeChoiceDialog.ChoiceSelected -= this.SortByStoreType;

                // The label falls back to All only when the stored name is null.
                this.storeTypesButton.Text = this.storeTypeChoices[choice] ?? All_WELVALIN_STORES_TEXT;
                // LastFilterChoice decides where UpdateAdapter gets its list: 0 means all stores,
                // and any other value means FilteredStores.
                this.LastFilterChoice = choice;
                this.ViewModel.CurrentStoreType = choice;
                // The view model filters by the same index, and the list is then re-sorted in the
                // current order.
                this.ViewModel.FilterStores(choice);

                Analytics.TrackEvent("Store Locator", "Filter", $"store-locator-filter-by-{this.storeTypesButton.Text}-option-selected");

                this.SortStoreDataAndUpdateAdapter();
                this.storeTypesButton.Enabled = true;
                this.processStoreTypeButtonClick = true;
            }
        }

        protected void SingleStoreTypeChoiceDialog_CancelSelected(object sender, EventArgs e)
        {
            // Cancelling enables the button and resets the click flag, so the dialog can be opened
            // again.
            this.singleStoreTypeChoiceDialog.CancelSelected -= SingleStoreTypeChoiceDialog_CancelSelected;
            this.storeTypesButton.Enabled = true;
            this.processStoreTypeButtonClick = true;
        }

        protected void SingleOrderChoiceDialog_CancelSelected(object sender, EventArgs e)
        {
            // Cancelling resets the click flag, so the order dialog can be opened again.
            this.singleOrderChoiceDialog.CancelSelected -= SingleOrderChoiceDialog_CancelSelected;
            this.processStoreSortButtonClick = true;
        }
        #endregion


        #region Shared Logic
        /// <summary>
        /// When StoreView or StoreViewFragment we need to get all the address from a string and show the oldest one
        /// Mainly used for user search query.
        /// </summary>
        /// <returns>The position from address.</returns>
        /// <param name="address">Address.</param>
        protected async Task<Position> GetPositionFromAddress(string address)
        {
            // Forward-geocodes the text and asks for at most one match.
            var findAddressTask = new Geocoder(Context).GetFromLocationNameAsync(address, 1);
            await TaskRunner.RunSafe(findAddressTask);
            Address addr = null;

            // The task's own state is checked after it is awaited through TaskRunner.RunSafe. A
            // faulted lookup or an empty result gives null instead of a position.
            if (findAddressTask.IsCompleted && !findAddressTask.IsFaulted)
            {
                addr = findAddressTask.Result.FirstOrDefault();
                if (addr == null)
                {
                    return null;
                }

                return new Position
                {
                    Latitude = addr.Latitude,
                    Longitude = addr.Longitude
                };
            }

            return null;

        }
        #endregion

        /// <summary>
        /// Dismisses the active dialogue. Handles Activity destroy/recreate with dangling dialogue.
        /// </summary>
        public override void DismissActiveDialogue()
        {
            try
            {
                // Dismissing with state loss allowed lets this run after the activity has saved
                // its state. Any exception is ignored so recreation continues.
                this.singleStoreTypeChoiceDialog?.DismissAllowingStateLoss();
                this.singleOrderChoiceDialog?.DismissAllowingStateLoss();
            }
            catch (Exception ex)
            {

            }
        }

    }
}
