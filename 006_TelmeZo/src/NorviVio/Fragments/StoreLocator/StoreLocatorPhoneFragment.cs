/*
 * Phone layout of the store locator. Two toolbar buttons switch between a map mode and a list
 * mode, and a store detail fragment can open over the map. Most views and state come from the base
 * fragment and the view model (StoreViewOpen, LastFilterChoice, the map, list and container
 * views); this class sets which of them are visible and selected. listViewLastVisibility records
 * the list's visibility before each change, and OnResume and OnCloseButtonPressed use it to return
 * to the mode that was showing. A global layout listener on the root container, added in
 * OnCreateView and removed in OnDestroyView, watches for the soft keyboard.
 */
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using NorviVio.Activities.Start;
using TelmeZo;
using TelmeZo.ViewModels;
using System;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TelmeZo.Enumerations;

namespace NorviVio.Fragments.StoreLocator
{
    public class StoreLocatorPhoneFragment : StoreLocatorBaseFragment, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// SetupUI assigns the mode buttons, and OnResume and OnPause attach and detach their
        /// shared click handler.
        /// </summary>
        ImageButton listModeImageButton;
        ImageButton mapModeImageButton;
        FrameLayout rootContainer;
        IPixelDIPConverterProvider pixelDIPConverter;
        /// <summary>
        /// Empty fragment added to the child back stack while the list is visible and popped when
        /// the list is hidden. Null means no such entry exists.
        /// </summary>
        private Fragment dummyFragment;

        protected override int LayoutResource => Resource.Layout.store_locator;

        /// <summary>
        /// Visibility the list had before the most recent HideOrShowListView call. It starts as
        /// Gone, so a new fragment opens on the map.
        /// </summary>
        private ViewStates listViewLastVisibility = ViewStates.Gone;

        public StoreLocatorPhoneFragment(IPixelDIPConverterProvider pixelDIPConverter, IAppCenterLoggingProvider appCenterLoggingProvider ) : base(appCenterLoggingProvider)
        {
            this.pixelDIPConverter = pixelDIPConverter;
        }

        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            rootContainer = view.FindViewById<FrameLayout>(Resource.Id.rootContainer);
            // Registers this fragment for layout passes. OnDestroyView removes it so the observer
            // stops calling into a destroyed view.
            rootContainer.ViewTreeObserver.AddOnGlobalLayoutListener(this);
            return view;
        }

        public override void OnDestroyView ()
        {
            base.OnDestroyView();
            rootContainer.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Disable toolbar scrolling when on store locator
            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(true);

            // Click handlers are added in OnResume and removed in OnPause. The two steps must stay
            // paired, or repeated resumes would fire the handler more than once per click.
            mapModeImageButton.Click += StoreModeImageButton_Click;
            listModeImageButton.Click += StoreModeImageButton_Click;

            // If the view model reports a failed Google API connection, the locate-me control and
            // store details frame are hidden.
            ViewModel.WatchProperty(nameof(StoreLocatorViewModel.GoogleApiConnectionFailed), () =>
            {
                if (ViewModel.GoogleApiConnectionFailed == true)
                {
                    HideOrShowElementsOnGooglePlayFailed(ViewStates.Gone);
                }
            });

            // Resume restores the previous mode: the list with the last filter reapplied, a
            // reopened store view, or the map. The early return keeps the list case from going on
            // to the map setup.
            if (listViewLastVisibility == ViewStates.Visible)
            {
                HideMapAndShowListView();
                SortByStoreType(null, LastFilterChoice);
                return;
            }
            else if (ViewModel.StoreViewOpen)
            {
                // ShowStoreView only commits a new detail fragment when StoreViewOpen is false.
                // The flag is therefore reset after removing the old view, which forces a fresh
                // fragment.
                RemoveStoreView();
                ViewModel.StoreViewOpen = false;
                ShowStoreView();
            }
            else
            {
                HideListViewAndShowMap();
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            mapModeImageButton.Click -= StoreModeImageButton_Click;
            listModeImageButton.Click -= StoreModeImageButton_Click;
        }

        /// <summary>
        /// Passes false to reverse the toolbar change made in OnStart and OnResume.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();

            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(false);
        }
        
        public override void OnStart()
        {
            // Any InvalidCastException from the toolbar call is logged instead of stopping
            // OnStart, and base.OnStart runs after it either way.
            try
            {
                (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(true);
            }
            catch (InvalidCastException)
            {
                Log.Error("StoreLocatorPhoneFragment", "Invalid casting of main activity");
            }
            base.OnStart();
        }

        protected override void SetupUI (View view)
        {
            Analytics.TagEvent("Accessed Store Locator");

            var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();

            mapModeImageButton = view.FindViewById<ImageButton>(Resource.Id.mapModeImageButton);
            // Both mode icons are rendered from SVG at 20×38 pixels.
            mapModeImageButton.SetImageBitmap((svgProvider.GetSvgImage("MapNavStore", 20, 38, UnitType.Pixels) as NGraphics.BitmapImage).Bitmap);

            listModeImageButton = view.FindViewById<ImageButton>(Resource.Id.listModeImageButton);
            listModeImageButton.SetImageBitmap((svgProvider.GetSvgImage("MapNavList", 20, 38, UnitType.Pixels) as NGraphics.BitmapImage).Bitmap);
        }

        /// <summary>
        /// Both buttons share this handler, and the sender's resource id selects the mode. Clicks
        /// whose id matches neither button fall through the switch and do nothing.
        /// </summary>
        void StoreModeImageButton_Click (object sender, EventArgs e)
        {
            var clickedButton = sender as ImageButton;
            var id = clickedButton.Id;

            switch(id)
            {
                case Resource.Id.listModeImageButton:
                    HideMapAndShowListView();
                    break;

                case Resource.Id.mapModeImageButton:
                    HideListViewAndShowMap();
                    break; 
            }
        }

        /// <summary>
        /// Any existing detail view is removed first. The list is hidden as Invisible, which also
        /// saves its previous visibility for OnCloseButtonPressed. The detail fragment replaces the
        /// content of storeViewContainer and goes on the back stack, then the layout is split by
        /// the current orientation.
        /// </summary>
        protected override void ShowStoreView()
        {
            RemoveStoreView();

            HideOrShowListView(ViewStates.Invisible);

            Analytics.TrackEvent("Store Locator", "Select", "store-locator-map-marker-selected");

            mapModeImageButton.Selected = true;
            listModeImageButton.Selected = false;

            if (!ViewModel.StoreViewOpen)
            {
                ViewModel.StoreViewOpen = true;
                var transaction = ChildFragmentManager.BeginTransaction();
                storeViewFragment = new StoreLocatorStoreViewPhoneFragment(OnCloseButtonPressed, ViewModel.CurrentLocation, currentSelectedbranchId);
                transaction.Replace(Resource.Id.storeViewContainer, storeViewFragment, "StoreviewFragment");
                transaction.AddToBackStack("StoreviewFragment");
                transaction.Commit();
             }

            HandleStoreViewOrientation(Resources.Configuration.Orientation);
        }

        /// <summary>
        /// Only acts while a store view is open. In landscape the container runs horizontally, and
        /// frameLayout and mapView share one LayoutParams with zero width and weight 0.5, so each
        /// gets half the width. In portrait it runs vertically with zero heights and weights 0.66
        /// for frameLayout and 0.33 for mapView, giving about two thirds and one third of the
        /// height. Both cases hide the store details frame and make the locate-me control
        /// Invisible.
        /// </summary>
        void HandleStoreViewOrientation(Android.Content.Res.Orientation orientation)
        {
            if (ViewModel.StoreViewOpen)
            {
                if (orientation == Android.Content.Res.Orientation.Landscape)
                {
                    mapViewContainerLayout.Orientation = Android.Widget.Orientation.Horizontal;
                    mapViewContainerLayout.SetPadding(0, 0, 0, 0);

                    LinearLayout.LayoutParams weightParams = new 
                        LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent);
                    weightParams.Weight = 0.5f;

                    frameLayout.LayoutParameters = weightParams;
                    mapView.LayoutParameters = weightParams;
                    mapView.Visibility = ViewStates.Visible;
                }
                else
                {
                    mapViewContainerLayout.Orientation = Android.Widget.Orientation.Vertical;
                    mapViewContainerLayout.SetPadding(0, 0, 0, 0);

                    LinearLayout.LayoutParams mapWeightParams = new 
                        LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0);
                    mapWeightParams.Weight = 0.66f;

                    frameLayout.LayoutParameters = mapWeightParams;

                    LinearLayout.LayoutParams storeWeightParams = new 
                        LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0);
                    storeWeightParams.Weight = 0.33f;

                    mapView.LayoutParameters = storeWeightParams;
                    mapView.Visibility = ViewStates.Visible;
                }
                storeDetailsFrameLayout.Visibility = ViewStates.Gone;
                locateMeContainer.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// An open store view is closed first. OnCloseButtonPressed(false) in turn calls one of the
        /// two mode switches, chosen by listViewLastVisibility.
        /// </summary>
        void HideListViewAndShowMap ()
        {
            if (ViewModel.StoreViewOpen)
            {
                OnCloseButtonPressed(false);
            }

            HideOrShowMapView(ViewStates.Visible);
            HideOrShowListView(ViewStates.Gone);

            Analytics.TrackEvent("Store Locator", "Select", "store-locator-map-view-selected");
        }

        /// <summary>
        /// The list contents are chosen in this order: the last store-type filter if it differs
        /// from its type's default value, else the search results, else null.
        /// </summary>
        void HideMapAndShowListView()
        {
            if (LastFilterChoice != default)
            {
                SortByStoreType(null, LastFilterChoice);
                UpdateAdapter(ViewModel.FilteredStores);
            }
            else if (ViewModel.SearchStores != null)
            {
                UpdateAdapter(ViewModel.SearchStores);
            }
            else
            {
                UpdateAdapter(null);
            }

            if (ViewModel.StoreViewOpen)
            {
                OnCloseButtonPressed(false);
            }

            HideOrShowListView(ViewStates.Visible);
            HideOrShowMapView(ViewStates.Gone);

            Analytics.TrackEvent("Store Locator", "Select", "store-locator-list-view-selected");
        }

        /// <summary>
        /// The current visibility is saved before it changes, so listViewLastVisibility always
        /// holds the previous state. Example: with the list Visible, tapping a marker makes
        /// ShowStoreView call this with Invisible, which saves Visible; closing the store view then
        /// returns to the list.
        /// </summary>
        void HideOrShowListView(ViewStates state)
        {
            listViewLastVisibility = storeLocatorRecyclerView.Visibility;

            storeLocatorRecyclerView.Visibility = state;
            listModeFiltersView.Visibility = state;

            if (state == ViewStates.Visible)
            {
                listModeImageButton.Selected = true;
                // At most one back-stack entry is added while the list shows, because
                // dummyFragment is checked first. Hiding the list pops that entry and clears the
                // field.
                var transaction = ChildFragmentManager.BeginTransaction();

                if (dummyFragment == null)
                {
                    dummyFragment = new Fragment();
                    transaction.Add(dummyFragment, "MapToList");
                    transaction.AddToBackStack(null);
                    transaction.Commit();
                }
            }
            else
            {
                listModeImageButton.Selected = false;

                if (dummyFragment != null)
                {
                    ChildFragmentManager.PopBackStack();
                    dummyFragment = null;
                }
            }
        }

        /// <summary>
        /// After the base closes the store view, the mode recorded in listViewLastVisibility is
        /// restored.
        /// </summary>
        protected override void OnCloseButtonPressed(bool tabletView = false)
        {
            base.OnCloseButtonPressed(tabletView);

            if(listViewLastVisibility == ViewStates.Visible)
            {
                HideMapAndShowListView();
            }
            else
            {
                HideListViewAndShowMap();
            }
        }

        private void HideOrShowMapView(ViewStates state)
        {
            mapView.Visibility = state;
            locateMeContainer.Visibility = state;

            if(state == ViewStates.Visible)
            {
                mapModeImageButton.Selected = true;
            }
            else
            {
                mapModeImageButton.Selected = false;
            }

            // With a store view open, padding and the store details frame are removed to leave
            // room for the split layout. Otherwise the map gets 60 dp of top padding and the
            // details frame is shown.
            if(ViewModel.StoreViewOpen)
            {
                mapViewContainerLayout.SetPadding(0, 0, 0, 0);
                storeDetailsFrameLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                mapViewContainerLayout.SetPadding(0, pixelDIPConverter.GetPixelFromDips(60), 0, 0);
                storeDetailsFrameLayout.Visibility = ViewStates.Visible;
            }
        }

        private void HideOrShowElementsOnGooglePlayFailed(ViewStates state)
        {
            locateMeContainer.Visibility = state;
            storeDetailsFrameLayout.Visibility = state;
        }

        /// <summary>
        /// Reapplies the orientation split for the new configuration.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            locationNotZoomed = false;

            HandleStoreViewOrientation(newConfig.Orientation);
        }

        /// <summary>
        /// When the list is showing over a hidden map and no store view is open, back returns to
        /// the map. In every other case back is handled as a close.
        /// </summary>
        public override void OnBackPressed()
        {
            if (ListIsVisible && !ViewModel.StoreViewOpen)
            {
                if (mapView.Visibility == ViewStates.Gone || mapView.Visibility == ViewStates.Invisible)
                {
                    HideListViewAndShowMap();
                    return;
                }
            }

            OnCloseButtonPressed();
        }

        public void OnGlobalLayout()
        {
            // The keyboard counts as showing when the root view is more than 200 dp taller than
            // the container. Example: if 200 dp converts to 600 px, a 2000 px root over a 1200 px
            // container differs by 800 px, so the keyboard counts as showing.
            bool isKeyboardShowing = (rootContainer.RootView.Height - rootContainer.Height) > pixelDIPConverter.GetPixelFromDips(200);

            bool focusedTextbox = false;

            if (locateMeContainer != null)
            {
                locateMeContainer.Visibility = isKeyboardShowing && focusedTextbox ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
