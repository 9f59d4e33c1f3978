/*
 * Shows spreads organised as departments, collections, stories and spreads on a phone. A page-curl
 * view renders the current spread and prepares the welvalin and previous ones. A static image view
 * mirrors the current spread, side tabs pick a department in landscape, a carousel lists
 * thumbnails, and a dialog picks a collection. OnStart registers watchers on the view models, and
 * each change of CurrentPage, WelvalinPage or PreviousPage becomes an image URL pushed to the curl
 * view and, for the current page, to the static image. The fragment is also the curl view's
 * CurlView.ISpreadsApplication, answering its callbacks with cached or placeholder bitmaps, page
 * availability and forwarded taps. Tabs, carousel and dialog all navigate through JumpToPage, and
 * the watchers then drive the view updates from the new page.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Views;
using NGraphics;
using NorviVio.Adapters.SpreadCarousel;
using NorviVio.Controls.PageCurl;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Util;
using FFImageLoading.Work;
using Android.Graphics.Drawables;
using Android.Opengl;
using Uri = Android.Net.Uri;
using Android.Content.Res;
using Bitmap = Android.Graphics.Bitmap;
using Canvas = Android.Graphics.Canvas;
using Color = Android.Graphics.Color;
using Rect = Android.Graphics.Rect;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace NorviVio.Fragments.Spreads
{
    /// <summary>
    /// The fragment implements CurlView.ISpreadsApplication, so once InitCurlView registers this
    /// instance the curl view calls back into the PageCurl_ methods below.
    /// </summary>
    public class SpreadsPhoneFragment : BaseViewModelFragment<SpreadsPhoneViewModel>, CurlView.ISpreadsApplication
    {
        // Layout components
        private View rootView;
        /// <summary>
        /// This is paused and hidden in OnStop and OnDestroyView and resumed again by InitCurlView;
        /// every use here assumes OnCreateView has already found it.
        /// </summary>
        private CurlView curlView;
        private WelvalinLoadingSpinnerViewWhite _loadingSpinner;
        private WelvalinLoadingSpinnerViewGrey _currentSpreadLoadingSpinner;
        private LinearLayout _contentWrapper;
        private LinearLayout _rotateHint;
        private ImageView _rotateHintImage;
        private TextView _rotateHintText;
        private Button _collectionsButton;
        public ImageView _collectionViewImage;
        private ImageView _homeButton;
        private RecyclerView spreadCarousel;

        // Calculated
        private int _spreadTop;
        /// <summary>
        /// Together with _spreadTop, these hold the on-screen spread rectangle in pixels set by
        /// LayoutViewComponents. PageCurl_Pressed and GetPlaceholderBitmap read them, so they stay
        /// zero until the first layout pass.
        /// </summary>
        private int _spreadLeft;
        private int _spreadWidth;
        private int _spreadHeight;

        /// <summary>
        /// This is the fullscreen rectangle in pixels, as tall as the shorter screen side and
        /// AspectRatioSpread times that wide, handed to curlView.FullscreenRenderWithin.
        /// </summary>
        private int _spreadFullscreenTop;
        private int _spreadFullscreenLeft;
        private int _spreadFullscreenWidth;
        private int _spreadFullscreenHeight;

        // Tab buttons
        private int tabButtonSize;
        private int tabButtonGap;

        // Current Spread Image
        private ImageViewAsync spreadImage;
        /// <summary>
        /// This holds the URL last applied to spreadImage; UpdateSpreadImages ignores a URL equal
        /// to it, so the same spread is not reloaded.
        /// </summary>
        private string spreadImageCurrentUrl;

        // Tabs
        private LinearLayout spreadTabsLeft;
        private LinearLayout spreadTabsRight;

        /// <summary>
        /// CreateDeptTabButtons runs once per fragment instance because the loaded handler can be
        /// reached from the watcher, from InitCallback and from OnStart directly; later calls only
        /// restyle the existing tabs.
        /// </summary>
        private bool _deptTabButtonsCreated = false;

        // Loading Tasks
        private IScheduledWork _spreadImageLoadTask;

        // Carousel Adapter
        private SpreadCarouselAdapter _spreadCarouselAdapter;

        // Collections Dialog
        private List<string> _collectionsList;
        /// <summary>
        /// The builder is created once in OnCreateView, and its single-choice items are replaced by
        /// UpdateCollectionsList and SetCollectionDialogSelectedIndex. _collectionsDialogueAlert
        /// keeps the last shown dialog so DismissActiveDialogue can close it.
        /// </summary>
        private AlertDialog.Builder _collectionsDialogueBuilder;
        private AlertDialog _collectionsDialogueAlert;

        // Layout
        private bool _curlViewLayoutComplete = false;

        protected override int LayoutResource => Resource.Layout.Spreads_Phone_Fragment;
        /// <summary>
        /// This is the department index that _collectionsList was built for, or -1 before any build
        /// or when there is no current page. The current-page handler compares it to choose between
        /// rebuilding the list and only moving the selection.
        /// </summary>
        private int _collectionsListDeptIndex = -1;

        /// <summary>
        /// Xamarin.Android uses this constructor to wrap an existing Java-side instance, passing
        /// JNI ownership to the base.
        /// </summary>
        protected SpreadsPhoneFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SpreadsPhoneFragment() : base()
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            // Carousel
            var layoutManager = new SpreadCarouselLayoutManager(Activity);
            // A new layout manager and adapter are created on every start, so the carousel's items
            // come only from the view model, reloaded by UpdateSpreadCarouselItems.
            spreadCarousel.SetLayoutManager(layoutManager);
            _spreadCarouselAdapter = new SpreadCarouselAdapter(OnCarouselItemClick);
            spreadCarousel.SetAdapter(_spreadCarouselAdapter);
            ViewModel.UpdateSpreadCarouselItems();

            // Primary navigation is hidden when the screen is wider than tall: 1920 by 1080 pixels
            // hides it, 1080 by 1920 shows it.
            HidePrimaryNavigation = Resources.DisplayMetrics.WidthPixels > Resources.DisplayMetrics.HeightPixels;

            // RefreshRequired is consumed here. It is cleared before the current-page handler
            // runs, so one request causes one refresh.
            if (ViewModel.SpreadsViewModel.RefreshRequired)
            {
                ViewModel.SpreadsViewModel.RefreshRequired = false;
                SpreadsViewModel_OnCurrentPageChanged();
            }

            // The tab column width is 44 dp in pixels, 132 px at density 3. LayoutViewComponents
            // reserves two of these beside the spread in landscape, so it reads whatever value is
            // set here.
            tabButtonSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 44, Resources.DisplayMetrics);
            tabButtonGap = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 4, Resources.DisplayMetrics);

            // The handler uses Resources and views, so this watcher runs it only while the
            // fragment is added.
            ViewModel.SpreadsViewModel.WatchProperty("InitialDataLoaded", () =>
            {
                if (IsAdded)
                {
                    SpreadsViewModel_OnInitialDataLoadedChanged();
                }
            });

            // CurrentPage updates both the curl view and the static image, while the WelvalinPage
            // and PreviousPage watchers below only feed the curl view.
            ViewModel.SpreadsViewModel.WatchProperty("CurrentPage", () =>
            {
                SpreadsViewModel_OnCurrentPageChanged();
            });

            ViewModel.SpreadsViewModel.WatchProperty("WelvalinPage", () =>
            {
                SpreadsViewModel_OnWelvalinPageChanged();
            });

            ViewModel.SpreadsViewModel.WatchProperty("PreviousPage", () =>
            {
                SpreadsViewModel_OnPreviousPageChanged();
            });

            ViewModel.SpreadCarouselViewModel.WatchProperty("SpreadCarouselItems", () =>
            {
                SpreadCarouselViewModel_OnSpreadCaroselItemsChanged();
            });

            // InitCallback is a second route to the same handler. Together with the direct call
            // below, the handler may run several times, which it tolerates through
            // _deptTabButtonsCreated.
            ViewModel.SpreadsViewModel.InitCallback = SpreadsViewModel_OnInitialDataLoadedChanged;
            if (ViewModel.SpreadsViewModel.InitialDataLoaded)
            {
                SpreadsViewModel_OnInitialDataLoadedChanged();
            }
            else
            {
                // Until data arrives, the full-screen spinner shows and the curl view and static
                // image are hidden; ShowHideViewItems still sets the content wrapper for the
                // current orientation.
                SetLoadingState(true);
                ShowHideViewItems();
            }
        }

        private void SpreadCarouselViewModel_OnSpreadCaroselItemsChanged()
        {
            // The adapter's item list is replaced whole and redrawn, then the carousel jumps
            // without animation to the current page's item.
            ViewModel.RunOnUIThread(() =>
            {
                _spreadCarouselAdapter.Items = ViewModel.SpreadCarouselViewModel.SpreadCarouselItems;
                _spreadCarouselAdapter.NotifyDataSetChanged();
                ScrollCarouselToCurrentPage(false);
            });
        }

        /// <summary>
        /// This switches between the full-screen spinner and the spread views. Leaving the loading
        /// state re-initialises the curl view on every call, not only the first.
        /// </summary>
        private void SetLoadingState(bool loading)
        {
            if (loading)
            {
                curlView.Visibility = ViewStates.Gone;
                spreadImage.Visibility = ViewStates.Gone;
                _loadingSpinner.Visibility = ViewStates.Visible;
            }
            else
            {
                InitCurlView();

                curlView.Visibility = ViewStates.Visible;
                spreadImage.Visibility = ViewStates.Visible;
                _loadingSpinner.Visibility = ViewStates.Gone;
            }
        }

        public void SpreadsViewModel_onSelectedDeptUrlChanged()
        {
        }

        /// <summary>
        /// These show and hide actions run their continuation at once, without any animation on
        /// this layout, so the view model's sequence goes on immediately; a null continuation is
        /// ignored.
        /// </summary>
        public void SpreadsViewModel_ActionShowDeliveryBanner(Action andThen)
        {
            andThen?.Invoke();
        }

        public void SpreadsViewModel_ActionHideDeliveryBanner(Action andThen)
        {
            andThen?.Invoke();
        }

        public void SpreadsViewModel_ActionShowSpreadCarousel(Action andThen)
        {
            andThen?.Invoke();
        }

        public void SpreadsViewModel_ActionHideSpreadCarousel(Action andThen)
        {
            andThen?.Invoke();
        }

        /// <summary>
        /// Carousel items are rebuilt on the calling thread, then the collections list is rebuilt
        /// on the UI thread because it changes the button text and the dialog builder.
        /// </summary>
        public void SpreadsViewModel_ActionUpdateSpreadCarousel()
        {
            ViewModel.UpdateSpreadCarouselItems();
            ViewModel.RunOnUIThread(() => {
                UpdateCollectionsList();
            });
        }

        /// <summary>
        /// The turn is requested from a thread-pool thread, so this method returns before the turn
        /// starts; the previous-page action below works the same way.
        /// </summary>
        public void ViewModel_ActionTurnToWelvalinPage()
        {
            Task.Run(() =>
            {
                curlView.TurnPage(CurlView.PageTurnDirection.Welvalin);
            });
        }

        public void ViewModel_ActionTurnToPreviousPage()
        {
            Task.Run(() =>
            {
                curlView.TurnPage(CurlView.PageTurnDirection.Previous);
            });
        }

        public override void OnStop()
        {
            base.OnStop();

            if (curlView != null)
            {
                // Pausing pairs with the OnResume call in InitCurlView. Hiding keeps the curl view
                // out of sight until SetLoadingState(false) shows it again.
                curlView.OnPause();
                curlView.Visibility = ViewStates.Gone;
            }

            // Watchers registered in OnStart are cleared here, so they are not stacked up again on
            // the welvalin OnStart.
            ViewModel.SpreadsViewModel.ClearWatchers();
        }

        public override void OnDestroyView()
        {
            // This does the same pause and hide as OnStop before the base tears the view down; the
            // null check covers a view that was never created.
            if (curlView != null)
            {
                curlView.OnPause();
                curlView.Visibility = ViewStates.Gone;
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// Refreshes carousel items and starts the static image for the current page when it has a
        /// URL. Then, on the UI thread, it builds or restyles the tabs, enters or leaves the
        /// loading state according to InitialDataLoaded, rebuilds the collections list and sets
        /// content visibility.
        /// </summary>
        private void SpreadsViewModel_OnInitialDataLoadedChanged()
        {
            ViewModel.UpdateSpreadCarouselItems();

            string currentSpreadImageUrl = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.CurrentPage);
            if (!string.IsNullOrEmpty(currentSpreadImageUrl))
            {
                UpdateSpreadImages(currentSpreadImageUrl);
            }

            ViewModel.RunOnUIThread(() =>
            {
                if (!_deptTabButtonsCreated)
                {
                    CreateDeptTabButtons();
                    _deptTabButtonsCreated = true;
                }
                else
                {
                    UpdateSelectedDeptTabButton();
                }

                // Leaving the loading state calls InitCurlView, which gives the curl view its
                // current, welvalin and previous images.
                SetLoadingState(!ViewModel.SpreadsViewModel.InitialDataLoaded);
                UpdateCollectionsList();
                ShowHideViewItems();
            });
        }

        private void CreateDeptTabButtons()
        {
            // The first pass counts departments the client session does not exclude, so the
            // left/right split is known before any tab is added.
            int totalTabsCount = 0;
            for (int i = 0; i < ViewModel.SpreadsViewModel.Navigation.Departments.Count; i++)
            {
                Department department = ViewModel.SpreadsViewModel.Navigation.Departments[i];
                if (!ClientSession.Current.CollectionExcluded(department.Name))
                {
                    totalTabsCount++;
                }
            }

            int currentTabCount = 0;
            // The font is 13 dp and the padding 12 dp on each side. Top margins are 10 dp between
            // tabs and 16 dp for a leading tab, each converted to pixels for the current density.
            int fontSize = 13;
            int tabPaddingH = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Resources.DisplayMetrics);
            int tabPaddingV = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 12, Resources.DisplayMetrics);
            int smallTabTopMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, Resources.DisplayMetrics);
            int largeTabTopMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, Resources.DisplayMetrics);

            for (int i = 0; i < ViewModel.SpreadsViewModel.Navigation.Departments.Count; i++)
            {
                Department department = ViewModel.SpreadsViewModel.Navigation.Departments[i];

                if (!ClientSession.Current.CollectionExcluded(department.Name))
                {
                    // With integer division, the first total/2 + 1 visible tabs go left and the
                    // rest go right. With 5 visible tabs total/2 is 2, so counts 0 to 2 go left,
                    // counts 3 and 4 go right, and count 3 is the first right tab. With 4 tabs,
                    // counts 0 to 2 go left and only count 3 goes right.
                    bool sideRight = currentTabCount > (totalTabsCount / 2);
                    bool firstTabRight = (currentTabCount == ((totalTabsCount / 2) + 1));
                    LinearLayout tabsContainer = sideRight ? spreadTabsRight : spreadTabsLeft;

                    var tabButton = new VerticalTextViewWithCustomFont(Context, sideRight);
                    tabButton.SetSingleLine(true);
                    tabButton.SetCustomFont("Fonts/AzoSans-Light.otf");
                    tabButton.SetTextSize(ComplexUnitType.Dip, fontSize);
                    tabButton.Text = department.GetDisplayNameForPrimaryNav().ToUpper();
                    // Tag keeps the department URL. UpdateSelectedDeptTabButton and
                    // SideTabButton_OnClick find the department again by matching it with First,
                    // so the first department with that URL wins.
                    tabButton.Tag = department.Url;

                    var layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                    // i is the department index, not the visible-tab count. So the large margin
                    // goes to department 0, when it is shown, and to the first right tab; every
                    // other tab gets the small margin.
                    layoutParams.TopMargin = ((i == 0 || firstTabRight) ? largeTabTopMargin : smallTabTopMargin);

                    tabButton.LayoutParameters = layoutParams;
                    tabButton.SetPadding(tabPaddingH, tabPaddingV, tabPaddingH, tabPaddingV);
                    tabButton.SetTextColor(Android.Graphics.Color.White);
                    tabButton.SetBackgroundResource(sideRight ? Resource.Drawable.four_up_right_reader_inactive_rtl : Resource.Drawable.four_up_right_reader_inactive);
                    tabButton.Click += SideTabButton_OnClick;

                    tabButton.Visibility = ViewStates.Visible;
                    tabButton.TranslationX = 0;

                    if (sideRight)
                    {
                        // Each right tab is inserted before the container's current last child.
                        // This keeps added tabs in order and leaves any child already last at the
                        // end; in an empty container the index is -1, which Android treats as
                        // append.
                        tabsContainer.AddView(tabButton, tabsContainer.ChildCount - 1);
                    }
                    else
                    {
                        tabsContainer.AddView(tabButton);
                    }

                    currentTabCount += 1;
                }
            }

            UpdateSelectedDeptTabButton();
        }

        private void UpdateSelectedDeptTabButton()
        {
            // Every tab in both columns is restyled. The tab whose department index equals
            // CurrentPage.DepartmentIndex gets the active background and black text, and all
            // others get the inactive background and white text. Left tabs use plain backgrounds,
            // right tabs the _rtl ones, and children that are not tab views are skipped.
            for (int i = 0; i < spreadTabsLeft.ChildCount; i++)
            {
                var tabButton = spreadTabsLeft.GetChildAt(i) as VerticalTextViewWithCustomFont;
                if (tabButton != null)
                {
                    // The department is found again from the URL in Tag; First throws when no
                    // department has that URL.
                    var tabDepartment = ViewModel.SpreadsViewModel.Navigation.Departments.First(x => x.Url == tabButton.Tag.ToString());
                    int tabDepartmentIndex = ViewModel.SpreadsViewModel.Navigation.Departments.IndexOf(tabDepartment);
                    if (ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex == tabDepartmentIndex)
                    {
                        tabButton.SetBackgroundResource(Resource.Drawable.four_up_right_reader_active);
                        tabButton.SetTextColor(Android.Graphics.Color.Black);
                    }
                    else
                    {
                        tabButton.SetBackgroundResource(Resource.Drawable.four_up_right_reader_inactive);
                        tabButton.SetTextColor(Android.Graphics.Color.White);
                    }
                }
            }

            for (int i = 0; i < spreadTabsRight.ChildCount; i++)
            {
                var tabButton = spreadTabsRight.GetChildAt(i) as VerticalTextViewWithCustomFont;
                if (tabButton != null)
                {
                    var tabDepartment = ViewModel.SpreadsViewModel.Navigation.Departments.First(x => x.Url == tabButton.Tag.ToString());
                    int tabDepartmentIndex = ViewModel.SpreadsViewModel.Navigation.Departments.IndexOf(tabDepartment);
                    if (ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex == tabDepartmentIndex)
                    {
                        tabButton.SetBackgroundResource(Resource.Drawable.four_up_right_reader_active_rtl);
                        tabButton.SetTextColor(Android.Graphics.Color.Black);
                    }
                    else
                    {
                        tabButton.SetBackgroundResource(Resource.Drawable.four_up_right_reader_inactive_rtl);
                        tabButton.SetTextColor(Android.Graphics.Color.White);
                    }
                }
            }
        }

        private void SideTabButton_OnClick(object sender, EventArgs e)
        {
            var tabButton = sender as VerticalTextViewWithCustomFont;
            if (tabButton == null)
            {
                return;
            }

            // Logs which tab was picked and which department was on screen, then jumps to
            // department level with -1 for collection, story and spread.
            Department tabDepartment = ViewModel.SpreadsViewModel.Navigation.Departments.First(x => x.Url == tabButton.Tag.ToString());
            int tabDepartmentIndex = ViewModel.SpreadsViewModel.Navigation.Departments.IndexOf(tabDepartment);
            Department currentDepartment = ViewModel.SpreadsViewModel.Navigation.Departments[ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex];

            IDictionary<string, string> values = new Dictionary<string, string>();
            values.Add("Tab Selected", tabDepartment.Name);
            values.Add("Department Viewed at Time of Selection", currentDepartment.Name);
            Analytics.TagEvent("Spread", "Selected Department Tab on Spread Viewer in Spread Experience", values);
            
            // The jump changes CurrentPage, and the CurrentPage watcher then refreshes images,
            // carousel, collections list and tab styles.
            ViewModel.SpreadsViewModel.JumpToPage(new NavigationPage()
            {
                DepartmentIndex = tabDepartmentIndex,
                CollectionIndex = -1,
                StoryIndex = -1,
                SpreadIndex = -1
            });
        }

        /// <summary>
        /// Shows imageUrl in the static spread image and ignores a URL equal to the one already
        /// applied. Any load still pending for an earlier URL is cancelled first, so it stops
        /// instead of finishing into the view after a newer one has started.
        /// </summary>
        private void UpdateSpreadImages(string imageUrl)
        {
            if (spreadImageCurrentUrl != imageUrl)
            {
                if (_spreadImageLoadTask != null)
                {
                    _spreadImageLoadTask.Cancel();
                    _spreadImageLoadTask = null;
                }

                ViewModel.RunOnUIThread(() =>
                {
                    // A cache hit with a valid bitmap is shown at once and hides the small
                    // spinner. Otherwise the view is cleared, a placeholder background is shown
                    // and the image is fetched. The small spinner is only changed once initial
                    // data has loaded, since before that the full-screen spinner is showing.
                    var currentSpreadImageCachedValue = ImageCache.Instance.Get(imageUrl);
                    if (currentSpreadImageCachedValue?.Item1?.HasValidBitmap == true)
                    {
                        if (ViewModel.SpreadsViewModel.InitialDataLoaded)
                        {
                            _currentSpreadLoadingSpinner.Visibility = ViewStates.Gone;
                        }

                        spreadImage.SetImageBitmap(((BitmapDrawable)currentSpreadImageCachedValue.Item1).Bitmap);
                    }
                    else
                    {
                        if (ViewModel.SpreadsViewModel.InitialDataLoaded)
                        {
                            _currentSpreadLoadingSpinner.Visibility = ViewStates.Visible;
                        }

                        spreadImage.SetImageBitmap(null);
                        spreadImage.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.four_up_image_placeholder);
                        // The load has up to 3 retries 250 ms apart. Finish runs whether the load
                        // succeeds or not: it clears the task reference and, on the UI thread,
                        // hides the spinner and removes the placeholder background.
                        _spreadImageLoadTask = ImageService.Instance.LoadUrl(imageUrl)
                                                           .Retry(3, 250)
                                                           .Finish((x) =>
                                                           {
                                                               _spreadImageLoadTask = null;

                                                               ViewModel.RunOnUIThread(() =>
                                                               {
                                                                   _currentSpreadLoadingSpinner.Visibility = ViewStates.Gone;
                                                                   spreadImage.Background = null;
                                                               });
                                                           })
                                                           .Into(spreadImage);
                    }

                    // The URL is recorded when this UI-thread block runs, before any network load
                    // completes, so a later call for the same URL does not restart the fetch.
                    spreadImageCurrentUrl = imageUrl;
                });
            }
        }

        /// <summary>
        /// Runs on each CurrentPage change. An empty URL skips everything, including carousel and
        /// tab updates; otherwise the curl view and the static image both get the URL, and the
        /// carousel scrolls on the UI thread, with animation where ScrollCarouselToCurrentPage
        /// allows it.
        /// </summary>
        private void SpreadsViewModel_OnCurrentPageChanged()
        {
            string currentPageImageUrl = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.CurrentPage);
            if (!string.IsNullOrEmpty(currentPageImageUrl))
            {
                UpdateCurrentPageImage(currentPageImageUrl);
                UpdateSpreadImages(currentPageImageUrl);
                ViewModel.RunOnUIThread(() =>
                {
                    ScrollCarouselToCurrentPage(true);

                    // A different department means the collections list and tab styles no longer
                    // match, so both are rebuilt. Within the same department only the dialog
                    // selection and the button text move.
                    if (_collectionsListDeptIndex != ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex)
                    {
                        UpdateCollectionsList();
                        UpdateSelectedDeptTabButton();
                    }
                    else
                    {
                        // A CollectionIndex of -1, meaning department level, maps to the first
                        // collection. The button text is left as is when _collectionsList is empty.
                        int collectionsListSelectedIndex = Math.Max(0, ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex);
                        SetCollectionDialogSelectedIndex(collectionsListSelectedIndex);
                        if (_collectionsList.Count > 0)
                        {
                            _collectionsButton.Text = _collectionsList[collectionsListSelectedIndex];
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Unlike the current-page handler, this makes no empty check; the URL goes to the curl
        /// view as returned, and the previous-page handler below does the same.
        /// </summary>
        private void SpreadsViewModel_OnWelvalinPageChanged()
        {
            string url = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.WelvalinPage);
            UpdateWelvalinPageImage(url);
        }

        private void SpreadsViewModel_OnPreviousPageChanged()
        {
            string url = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.PreviousPage);
            UpdatePreviousPageImage(url);
        }

        /// <summary>
        /// Runs when a preloaded image is ready and refreshes the curl page that uses that URL.
        /// Pages are checked in the order previous, welvalin, current, and only the first match is
        /// updated.
        /// </summary>
        public void SpreadsViewModel_ActionSpreadImagePreloadCompleted(string loadedImageUrl)
        {
            if (loadedImageUrl == ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.PreviousPage))
            {
                UpdatePreviousPageImage(loadedImageUrl);
            }
            else if (loadedImageUrl == ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.WelvalinPage))
            {
                UpdateWelvalinPageImage(loadedImageUrl);
            }
            else if (loadedImageUrl == ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.CurrentPage))
            {
                UpdateCurrentPageImage(loadedImageUrl);
            }
        }

        /// <summary>
        /// These three wrappers only forward a URL to the curl view, which can turn it into a
        /// bitmap through PageCurl_GetBitmap.
        /// </summary>
        private void UpdateCurrentPageImage(string imageUrl)
        {
            curlView.SetCurrentPageImageUrl(imageUrl);
        }

        private void UpdateWelvalinPageImage(string imageUrl)
        {
            curlView.SetWelvalinPageImageUrl(imageUrl);
        }

        private void UpdatePreviousPageImage(string imageUrl)
        {
            curlView.SetPreviousPageImageUrl(imageUrl);
        }

        /// <summary>
        /// After the first call rootView is reused, so the views, button bitmaps, dialog builder
        /// and GlobalLayout subscription are set up once per fragment instance.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The flag is reset on every call, even when the cached rootView is reused. This
            // allows the welvalin global layout to run the layout pass again.
            _curlViewLayoutComplete = false;
            if (rootView != null)
            {
                return rootView;
            }

            rootView = base.OnCreateView(inflater, container, savedInstanceState);
            // The layout pass needs the views and display metrics in place, so it waits for the
            // first global layout; the handler then unsubscribes itself.
            rootView.ViewTreeObserver.GlobalLayout += ViewTreeObserver_GlobalLayout;

            spreadImage = rootView.FindViewById<ImageViewAsync>(Resource.Id.four_up_image_view);
            curlView = rootView.FindViewById<CurlView>(Resource.Id.curlView);
            spreadCarousel = rootView.FindViewById<RecyclerView>(Resource.Id.four_up_carousel);
            _loadingSpinner = rootView.FindViewById<WelvalinLoadingSpinnerViewWhite>(Resource.Id.loadingSpinnerView);
            _currentSpreadLoadingSpinner = rootView.FindViewById<WelvalinLoadingSpinnerViewGrey>(Resource.Id.currentSpreadLoadingSpinner);
            _contentWrapper = rootView.FindViewById<LinearLayout>(Resource.Id.contentWrapper);
            _rotateHint = rootView.FindViewById<LinearLayout>(Resource.Id.rotateHint);
            _rotateHintImage = rootView.FindViewById<ImageView>(Resource.Id.rotateHintImage);
            // ImgRotateHint, ImgHome and ImgBrowseCollection are cast to BitmapImage to get
            // Android bitmaps; each cast throws if the view model supplies another image type.
            _rotateHintImage.SetImageBitmap(((BitmapImage)ViewModel.ImgRotateHint).Bitmap);
            _rotateHintText = rootView.FindViewById<TextView>(Resource.Id.rotateHintText);
            _collectionsButton = rootView.FindViewById<Button>(Resource.Id.collectionsButton);
            spreadTabsLeft = rootView.FindViewById<LinearLayout>(Resource.Id.four_up_side_tabs_left);
            spreadTabsRight = rootView.FindViewById<LinearLayout>(Resource.Id.four_up_side_tabs_right);
            _homeButton = rootView.FindViewById<ImageView>(Resource.Id.homeButton);
            _homeButton.SetImageBitmap(((BitmapImage)ViewModel.ImgHome).Bitmap);

            _collectionViewImage = rootView.FindViewById<ImageView>(Resource.Id.browseCollectionCloseButtonSpreadsView);
            _collectionViewImage.SetImageBitmap(((BitmapImage)ViewModel.ImgBrowseCollection).Bitmap);
            // The builder gets its title and OK and Cancel buttons here; its list items are set
            // later by UpdateCollectionsList and SetCollectionDialogSelectedIndex.
            _collectionsDialogueBuilder = new AlertDialog.Builder(this.Context);
            _collectionsDialogueBuilder.SetTitle("Collections");
            _collectionsDialogueBuilder.SetPositiveButton(Resource.String.okay, CollectionsOKPrompt_Click);
            _collectionsDialogueBuilder.SetNegativeButton(Resource.String.cancel, CollectionsCancelPrompt_Click);

            return rootView;
        }

        /// <summary>
        /// Click handlers are detached here and attached in OnResume, so they are live only while
        /// the fragment is resumed and each resume adds them once.
        /// </summary>
        public override void OnPause()
        {
            _collectionsButton.Click -= CollectionsButton_Click;
            _homeButton.Click -= _homeButton_Click;
            _collectionViewImage.Click -= _collectionViewImage_Click;
            base.OnPause();
        }

        public override void OnResume()
        {
            _homeButton.Click += _homeButton_Click;
            _collectionsButton.Click += CollectionsButton_Click;
            _collectionViewImage.Click += _collectionViewImage_Click;
            base.OnResume();
        }

        private void _homeButton_Click(object sender, EventArgs e)
        {
            // Publishes HomeMessage without awaiting it; whatever handles that message performs
            // the navigation.
            MessageHub.Current.PublishAsync(new HomeMessage());
        }

        private void _collectionViewImage_Click(object sender, EventArgs e)
        {
            // Logs the current department, then publishes BrowseCollectionsMessage carrying the
            // carousel view model and the current page, without awaiting it.
            var selectedDepartment = ViewModel.SpreadsViewModel.Navigation.Departments[ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex];
            IDictionary<string, string> values = new Dictionary<string, string>();
            values.Add("Department", selectedDepartment.Name);
            Analytics.TagEvent("Spread", "Accessed Grid View in Spread Experience", values);

            MessageHub.Current.PublishAsync(new BrowseCollectionsMessage()
            {
                SpreadCarouselVM = ViewModel.SpreadCarouselViewModel,
                CurrentPage = ViewModel.SpreadsViewModel.CurrentPage
            });
        }

        protected void CollectionsButton_Click(object sender, EventArgs e)
        {
            // Each click shows a new dialog from the builder, and it is kept for
            // DismissActiveDialogue.
            _collectionsDialogueAlert = _collectionsDialogueBuilder.Show();
        }

        /// <summary>
        /// OK reads the checked row from the dialog's list, and -1 means nothing is checked, so
        /// nothing changes. Otherwise the builder keeps the selection for the next Show, the button
        /// shows the collection name, and the view jumps within the current department.
        /// </summary>
        protected virtual void CollectionsOKPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            AlertDialog dialog = (AlertDialog)sender;
            if (dialog.ListView.CheckedItemPosition > -1)
            {
                SetCollectionDialogSelectedIndex(dialog.ListView.CheckedItemPosition);
            }

            if (dialog.ListView.CheckedItemPosition > -1)
            {
                _collectionsButton.Text = _collectionsList[dialog.ListView.CheckedItemPosition];

                // StoryIndex and SpreadIndex of 0 select the collection's first spread, unlike tab
                // clicks, which use -1 for department level.
                ViewModel.SpreadsViewModel.JumpToPage(new NavigationPage()
                {
                    DepartmentIndex = ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex,
                    CollectionIndex = dialog.ListView.CheckedItemPosition,
                    StoryIndex = 0,
                    SpreadIndex = 0
                });
            }
        }

        private void CollectionsCancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // Cancel only dismisses the dialog; the builder keeps its earlier selection.
            AlertDialog dialog = (AlertDialog)sender;
            dialog.Dismiss();
        }

        /// <summary>
        /// The builder has to be given its items again for the welvalin Show to reflect this selection,
        /// because an already built dialog does not change.
        /// </summary>
        protected void SetCollectionDialogSelectedIndex(int index)
        {
            // A negative index, such as CollectionIndex -1, selects row 0. The empty delegate
            // leaves the choice to the OK button.
            var selectedItem = Math.Max(0, index);
            _collectionsDialogueBuilder.SetSingleChoiceItems(_collectionsList.ToArray(), selectedItem, delegate {
                // handled in "Prompt_Click"
            });
        }

        /// <summary>
        /// Rebuilds _collectionsList from the current department, pushes it into the dialog builder
        /// and sets the button text. When the department differs from
        /// CurrentSpreadNavigationDepartment, it stores the department and publishes a highlight
        /// message. With no current page, or an index out of range, the list is left empty and
        /// nothing else changes.
        /// </summary>
        public void UpdateCollectionsList()
        {
            _collectionsList = new List<string>();
            _collectionsListDeptIndex = ViewModel.SpreadsViewModel?.CurrentPage?.DepartmentIndex ?? -1;

            if (_collectionsListDeptIndex != -1)
            {
                Department department = ViewModel.SpreadsViewModel.Navigation.Departments.ElementAtOrDefault(_collectionsListDeptIndex);
                if (department != null)
                {
                    // CollectionIndex -1, which means department level, maps to row 0. For
                    // example, index 2 checks the third row and puts the third collection's name
                    // on the button.
                    int collectionsListSelectedIndex = Math.Max(0, ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex);

                    if (department.Collections != null && department.Collections.Count > 0)
                    {
                        for (var i = 0; i < department.Collections.Count; i++)
                        {
                            _collectionsList.Add(department.Collections[i].Name);
                        }
                    }

                    var collectionsArray = _collectionsList.ToArray();
                    _collectionsDialogueBuilder.SetSingleChoiceItems(collectionsArray, collectionsListSelectedIndex, delegate { 
                        // handled in "Prompt_Click"
                    });

                    if (department.Collections != null && department.Collections.Count > 0)
                    {
                        // The button keeps its old text when the department has no collections.
                        _collectionsButton.Text = department.Collections[collectionsListSelectedIndex].Name;
                    }

                    // Only a change of department publishes NavigationHighlightMessage, so
                    // rebuilds for the same department do not publish it again.
                    if (ViewModel.SpreadsViewModel.CurrentSpreadNavigationDepartment != department)
                    {
                        ViewModel.SpreadsViewModel.CurrentSpreadNavigationDepartment = department;
                        UpdateNavigationBar(department);
                    }
                }
            }
        }

        private void UpdateNavigationBar(Department department)
        {
            MessageHub.Current.PublishAsync(new NavigationHighlightMessage(department));
        }
        
        public void OnCarouselItemClick(SpreadCarouselItem item)
        {
            // Clicks are ignored during a page animation, when no department is current, when the
            // item has no page, or when AreaPagesEqual matches the item to the current page.
            // Otherwise the target's names are logged, empty for levels the page does not reach,
            // and the view jumps there.
            if (curlView.IsAnimating) { return; }
            if (ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex < 0) { return; }
            if (item.NavigationPage == null) { return; }

            if (!ViewModel.SpreadsViewModel.AreaPagesEqual(item.NavigationPage, ViewModel.SpreadsViewModel.CurrentPage))
            {
                var department = ViewModel.SpreadsViewModel.Navigation.Departments[item.NavigationPage.DepartmentIndex];
                // A CollectionIndex below 0 marks a department-level page and leaves collection,
                // story and spread null; otherwise story and spread are indexed directly from the
                // page.
                var collection = (item.NavigationPage.CollectionIndex >= 0) ? department.Collections[item.NavigationPage.CollectionIndex] : null;
                var story = collection?.Stories[item.NavigationPage.StoryIndex];
                var spread = story?.Spreads[item.NavigationPage.SpreadIndex];

                IDictionary<string, string> values = new Dictionary<string, string>();
                values.Add("Department", department?.Name);
                values.Add("Collection", collection?.Name ?? string.Empty);
                values.Add("Story", story?.Name ?? string.Empty);
                values.Add("Spread", spread?.Page ?? string.Empty);

                Analytics.TagEvent("Spread", " Selected Thumbnail from Spread Filmstrip in Spread Experience", values);

                ViewModel.SpreadsViewModel.JumpToPage(item.NavigationPage);
            }
        }

        /// <summary>
        /// While the fragment is not added, the handler stays subscribed and waits for a later
        /// pass. Once added, it unsubscribes, so this layout runs at most once per subscription;
        /// later size changes arrive through OnConfigurationChanged.
        /// </summary>
        private void ViewTreeObserver_GlobalLayout(object sender, System.EventArgs e)
        {
            if (IsAdded)
            {
                rootView.ViewTreeObserver.GlobalLayout -= ViewTreeObserver_GlobalLayout;

                if (_curlViewLayoutComplete == false)
                {
                    LayoutViewComponents();
                    _curlViewLayoutComplete = true;
                }
            }
        }

        /// <summary>
        /// Computes the spread rectangle, the fullscreen rectangle and the positions of the tabs,
        /// static image, content wrapper and small spinner from the display size. Portrait or
        /// square screens use the full width and hide the tabs; landscape screens fit the spread
        /// between two tab columns.
        /// </summary>
        private void LayoutViewComponents()
        {
            int screenWidth = Resources.DisplayMetrics.WidthPixels;
            int screenHeight = Resources.DisplayMetrics.HeightPixels;

            if (screenWidth <= screenHeight)
            {
                int newAppBarHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 6, Resources.DisplayMetrics);

                _spreadTop = newAppBarHeight;
                _spreadLeft = 0;
                _spreadWidth = screenWidth;
                // Height follows the ratio as width over height: 1080 px wide at ratio 1.5 gives
                // 720 px, placed 6 dp below the top.
                _spreadHeight = (int)(screenWidth / ViewModel.SpreadsViewModel.AspectRatioSpread);

                spreadTabsLeft.Visibility = ViewStates.Gone;
                spreadTabsRight.Visibility = ViewStates.Gone;
            }
            else
            {
                // Reserve space for side tabs
                int reducedWidth = screenWidth - (tabButtonSize * 2);
                int reducedHeight = screenHeight;

                // The spread is fitted to the reduced width first and, if that makes it too tall,
                // to the full height instead. For 1920 by 1080 px, 132 px tabs and ratio 1.5:
                // width 1656 gives height 1104, which is above 1080, so height becomes 1080 and
                // width 1620.
                int refWidth = reducedWidth;
                int refHeight = (int)(refWidth / ViewModel.SpreadsViewModel.AspectRatioSpread);

                if (refHeight > reducedHeight)
                {
                    refHeight = reducedHeight;
                    refWidth = (int)(refHeight * ViewModel.SpreadsViewModel.AspectRatioSpread);
                }

                // The leftover space is split evenly to centre the spread; in the example, left is
                // (1920 - 1620) / 2 = 150 and top is (1080 - 1080) / 2 = 0.
                int verticalExtra = screenWidth - refWidth;
                int horizontalExtra = screenHeight - refHeight;

                int spreadLeft = (int)(verticalExtra * 0.5f);
                int spreadTop = (int)(horizontalExtra * 0.5f);

                _spreadTop = spreadTop;
                _spreadLeft = spreadLeft;

                _spreadWidth = refWidth;
                _spreadHeight = refHeight;

                spreadTabsLeft.Visibility = ViewStates.Visible;
                spreadTabsRight.Visibility = ViewStates.Visible;

                // Each tab column is one tab wide and as tall as the spread, flush against the
                // spread's left and right edges; in the example the columns sit at x 18 and x
                // 1770.
                spreadTabsLeft.LayoutParameters = new RelativeLayout.LayoutParams(tabButtonSize, _spreadHeight)
                {
                    LeftMargin = _spreadLeft - tabButtonSize,
                    TopMargin = _spreadTop
                };

                spreadTabsRight.LayoutParameters = new RelativeLayout.LayoutParams(tabButtonSize, _spreadHeight)
                {
                    LeftMargin = _spreadLeft + _spreadWidth,
                    TopMargin = _spreadTop
                };
            }

            // Right and bottom edges are passed, not width and height: 150, 0, 1770 and 1080 in
            // the example.
            curlView.RenderWithin(_spreadLeft, _spreadTop, _spreadLeft + _spreadWidth, _spreadTop + _spreadHeight);

            int fullscreenWidth = screenWidth;
            int fullscreenHeight = screenHeight;

            if (fullscreenWidth < fullscreenHeight)
            {
                // Swap for landscape, since in fullscreen, app is always displayed in landscape orientation
                int temp = fullscreenWidth;
                fullscreenWidth = fullscreenHeight;
                fullscreenHeight = temp;
            }

            // After the swap, the shorter side is the height and the width follows the ratio: for
            // 1920 by 1080 at ratio 1.5 the width is 1620 and left is 150. Left is centred against
            // the current screenWidth, so in portrait at 1080 by 1920 it is (1080 - 1620) / 2 =
            // -270.
            fullscreenWidth = (int)(fullscreenHeight * ViewModel.SpreadsViewModel.AspectRatioSpread);
            int fullscreenSpreadLeft = (int)((screenWidth - fullscreenWidth) * 0.5f);
            _spreadFullscreenTop = 0;
            _spreadFullscreenLeft = fullscreenSpreadLeft;
            _spreadFullscreenWidth = fullscreenWidth;
            _spreadFullscreenHeight = fullscreenHeight;
            curlView.FullscreenRenderWithin(_spreadFullscreenLeft, _spreadFullscreenTop, _spreadFullscreenLeft + _spreadFullscreenWidth, _spreadFullscreenTop + _spreadFullscreenHeight);

            // The content wrapper starts directly under the spread, at _spreadTop + _spreadHeight,
            // and fills the rest of the parent.
            _contentWrapper.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent)
            {
                TopMargin = _spreadTop + _spreadHeight,
                LeftMargin = 0
            };

            spreadImage.LayoutParameters = new RelativeLayout.LayoutParams(_spreadWidth, _spreadHeight)
            {
                LeftMargin = _spreadLeft,
                TopMargin = _spreadTop
            };

            // The small spinner is 60 dp square and centred on the spread. At density 3 it is 180
            // px, so in the landscape example its top is 0 + 540 - 90 = 450 and its left is 150 +
            // 810 - 90 = 870.
            int currentSpreadLoadingSpinnerSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 60.0f, Resources.DisplayMetrics);
            _currentSpreadLoadingSpinner.LayoutParameters = new RelativeLayout.LayoutParams(
                currentSpreadLoadingSpinnerSize,
                currentSpreadLoadingSpinnerSize
            )
            {
                TopMargin = (_spreadTop + (_spreadHeight / 2)) - (currentSpreadLoadingSpinnerSize / 2),
                LeftMargin = (_spreadLeft + (_spreadWidth / 2)) - (currentSpreadLoadingSpinnerSize / 2)
            };
        }

        /// <summary>
        /// Registers this fragment as the curl view's callback target, brings the view above its
        /// siblings, resumes its rendering and shows the current page, then hands it all three page
        /// URLs. SetLoadingState(false) calls this, so it repeats whenever loading ends.
        /// </summary>
        private void InitCurlView()
        {
            curlView.SetSpreadsApplication(this);
            curlView.BringToFront();
            curlView.OnResume();
            curlView.ShowCurrentPage();

            curlView.SetCurrentPageImageUrl(ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.CurrentPage));

            string welvalinPageUrl = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.WelvalinPage);
            UpdateWelvalinPageImage(welvalinPageUrl);

            string prevPageUrl = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.PreviousPage);
            UpdatePreviousPageImage(prevPageUrl);
        }

        /// <summary>
        /// Re-runs the layout for the new display size and leaves curl fullscreen when not in
        /// landscape. It then logs the rotation with the current page's names and sets content
        /// visibility.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            LayoutViewComponents();

            if (Resources.Configuration.Orientation != Android.Content.Res.Orientation.Landscape)
            {
                curlView.ExitFullscreenMode();
            }

            string rotationDirection = (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape) ? "Rotated to Landscape" : "Rotated to Portrait";
            // Analytics uses CurrentPage indices directly, so it is skipped while no department
            // is current.
            if (ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex < 0)
            {
                ShowHideViewItems();
                return;
            }
            var selectedDepartment = ViewModel.SpreadsViewModel.Navigation.Departments[ViewModel.SpreadsViewModel.CurrentPage.DepartmentIndex];
            var selectedCollection = (ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex >= 0) ? selectedDepartment.Collections[ViewModel.SpreadsViewModel.CurrentPage.CollectionIndex] : null;
            var selectedStory = selectedCollection?.Stories[ViewModel.SpreadsViewModel.CurrentPage.StoryIndex];
            var selectedSpread = selectedStory?.Spreads[ViewModel.SpreadsViewModel.CurrentPage.SpreadIndex];

            IDictionary<string, string> values = new Dictionary<string, string>();
            values.Add("Rotated Spread in Spread Experience", rotationDirection);
            values.Add("Department", selectedDepartment.Name);
            values.Add("Collection", selectedCollection?.Name ?? string.Empty);
            values.Add("Story", selectedStory?.Name ?? string.Empty);
            values.Add("Spread", selectedSpread?.Page ?? string.Empty);
            Analytics.TagEvent("Spread", "Rotated Spread in Spread Experience", values);

            ShowHideViewItems();
        }

        /// <summary>
        /// The content wrapper below the spread shows in portrait and hides in landscape. Any
        /// exception thrown while reading the configuration or setting visibility is discarded.
        /// </summary>
        private void ShowHideViewItems()
        {
            try
            {
                if (Resources.Configuration.Orientation != Android.Content.Res.Orientation.Landscape)
                {
                    _contentWrapper.Visibility = ViewStates.Visible;
                }
                else
                {
                    _contentWrapper.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The curl view asks these two methods whether a welvalin or a previous page exists, and
        /// both defer to the view model.
        /// </summary>
        public bool PageCurl_HasWelvalinPage()
        {
            return ViewModel.SpreadsViewModel.HasWelvalinPage();
        }

        public bool PageCurl_HasPreviousPage()
        {
            return ViewModel.SpreadsViewModel.HasPreviousPage();
        }

        /// <summary>
        /// Only touch-driven turns are logged. The static image then switches to the welvalin
        /// page's spread 150 ms later on a thread-pool thread, with UpdateSpreadImages moving the
        /// view work to the UI thread; an empty URL skips the switch.
        /// </summary>
        public void PageCurl_TurningToWelvalinPage(bool initiatedByTouchEvent)
        {
            if (initiatedByTouchEvent)
            {
                Analytics.TagEvent("Spread", "Swiped Forward to Welvalin Spread in Spread Experience", new Dictionary<string, string>());
            }

            string imageUrl = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.WelvalinPage);
            if (!string.IsNullOrEmpty(imageUrl))
            {
                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(150);
                    UpdateSpreadImages(imageUrl);
                });
            }
        }

        public void PageCurl_TurnToWelvalinPageComplete()
        {
        }

        /// <summary>
        /// Mirrors the welvalin case for the previous page, logging through the one-argument
        /// analytics call.
        /// </summary>
        public void PageCurl_TurningToPreviousPage(bool initiatedByTouchEvent)
        {
            if(initiatedByTouchEvent)
            {
                Analytics.TagEvent("Swiped Back to Previous Spread in Spread Experience");
            }

            string imageUrl = ViewModel.SpreadsViewModel.GetImageUrlForNavigationPage(ViewModel.SpreadsViewModel.PreviousPage);
            if (!string.IsNullOrEmpty(imageUrl))
            {
                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(150);
                    UpdateSpreadImages(imageUrl);
                });
            }
        }

        public void PageCurl_TurnToPreviousPageComplete()
        {
        }

        public void PageCurl_CancellingPageTurn()
        {
        }

        public void PageCurl_CancelPageTurnComplete()
        {
        }

        public void PageCurl_SurfaceReady()
        {
        }

        public void PageCurl_OnBookOpeningAnimationComplete()
        {
        }

        public void PageCurl_onSizeChanged(int w, int h)
        {
            // Any size change resets all four curl margins to zero.
            curlView.SetMargins(0.0f, 0.0f, 0.0f, 0.0f);
        }

        public void PageCurl_Pressed(float touchEventX, float touchEventY)
        {
            // Rectangle takes x, y, width and height, matching the fields that
            // LayoutViewComponents sets, so the view model gets the tap point together with the
            // on-screen spread rectangle.
            ViewModel.SpreadsViewModel.OnSpreadSingleTap(new Point((int)touchEventX, (int)touchEventY), new Rectangle(_spreadLeft, _spreadTop, _spreadWidth, _spreadHeight));
        }

        public void PageCurl_LongPressed(float touchEventX, float touchEventY)
        {
        }

        /// <summary>
        /// The curl view receives bitmaps only from the image cache; a miss returns null and
        /// nothing is fetched here.
        /// </summary>
        public Bitmap PageCurl_GetBitmap(string imageUrl)
        {
            return GetBitmapFromCache(imageUrl);
        }

        public Bitmap PageCurl_GetPlaceholderBitmap()
        {
            return GetPlaceholderBitmap();
        }

        public bool PageCurl_IsFullscreenEnabled()
        {
            // Fullscreen is reported as disabled to the curl view.
            return false;
        }

        public void PageCurl_EnteringFullscreenMode()
        {
        }

        public void PageCurl_EnteredFullscreenMode()
        {
        }

        public void PageCurl_ExitingFullscreenMode()
        {
        }

        public void PageCurl_ExitedFullscreenMode()
        {
        }

        /// <summary>
        /// Returns null for an empty URL or for a cache entry without a valid bitmap. A hit is
        /// copied into a new mutable ARGB_8888 bitmap, so the caller gets an instance apart from
        /// the cached one, and it is rescaled when its size differs from the asset size for the
        /// connection type.
        /// </summary>
        private Bitmap GetBitmapFromCache(string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
            {
                return null;
            }

            var imageCachedValue = ImageCache.Instance.Get(imageUrl);

            Bitmap resultBitmap;
            if (imageCachedValue?.Item1?.HasValidBitmap == true)
            {
                resultBitmap = ((BitmapDrawable)imageCachedValue.Item1).Bitmap.Copy(Bitmap.Config.Argb8888, true);
                Size expectedSize = ViewModel.SpreadsViewModel.GetSpreadAssetSizeForCurrnetConnectionType();
                if (resultBitmap.Width != expectedSize.Width || resultBitmap.Height != expectedSize.Height)
                {
                    // Resize the cached bitmap to match what asset type we are expected to display (cellular vs wifi)
                    // This may happen immediately after application suspension when we depend on the cached version stored on disk
                    resultBitmap = SpreadsCommon.RescaleBitmap(resultBitmap, expectedSize.Width, expectedSize.Height);
                }
            }
            else
            {
                resultBitmap = null;
            }

            return resultBitmap;
        }

        /// <summary>
        /// Draws a blank spread at the current asset size: white overall, with a light gray
        /// rectangle inset by what shows on screen as 8 dp.
        /// </summary>
        private Bitmap GetPlaceholderBitmap()
        {
            Size spreadSize = ViewModel.SpreadsViewModel.GetSpreadAssetSizeForCurrnetConnectionType();

            // This converts dp to asset pixels. With a 2048-wide asset drawn 1024 px wide, the
            // scale is 2, so at density 2 the 16 px of 8 dp becomes a 32 px inset that shows as 16
            // px on screen. The scale depends on _spreadWidth from the layout pass.
            float spreadScale = ((float)spreadSize.Width / (float)_spreadWidth);
            float inset = (TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, Resources.DisplayMetrics) * spreadScale);

            Bitmap placeholderBitmap = Bitmap.CreateBitmap(spreadSize.Width, spreadSize.Height, Bitmap.Config.Argb8888);
            Canvas placeholderCanvas = new Canvas(placeholderBitmap);

            Paint whitePaint = new Paint()
            {
                Color = Color.White
            };

            Paint lightGrayPaint = new Paint()
            {
                Color = Color.ParseColor("#f2f2f2")
            };

            placeholderCanvas.DrawRect(new Rect(0, 0, spreadSize.Width, spreadSize.Height), whitePaint);
            placeholderCanvas.DrawRect(new Rect((int)inset, (int)inset, spreadSize.Width - (int)inset, spreadSize.Height - (int)inset), lightGrayPaint);

            return placeholderBitmap;
        }

        /// <summary>
        /// Closes the last shown collections dialog, if there is one; exceptions from dismissing
        /// are discarded.
        /// </summary>
        public override void DismissActiveDialogue()
        {
            try
            {
                _collectionsDialogueAlert?.Dismiss();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the Selected flag from the previously selected carousel item to the item for the
        /// current page, then scrolls to it. It returns without change when no department is
        /// current, when the department is missing, or when its data is not ready; a department
        /// without a URL skips the readiness check.
        /// </summary>
        private void ScrollCarouselToCurrentPage(bool animate)
        {
            NavigationPage currentPage = ViewModel.SpreadsViewModel?.CurrentPage;
            if (currentPage == null || currentPage.DepartmentIndex == -1)
            {
                return;
            }

            var department = ViewModel.SpreadsViewModel
                                      ?.Navigation
                                      ?.Departments
                                      ?.ElementAtOrDefault(currentPage.DepartmentIndex);
            if (department == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(department.Url))
            {
                bool dataReady = ViewModel.SpreadsViewModel.IsDeptDataReady(department.Url);
                if (!dataReady)
                {
                    return;
                }
            }

            // Remove the selection from the "previously selected" carousel item
            SpreadCarouselItem previousCarouselItem = ViewModel.SpreadCarouselViewModel
                                                               .SpreadCarouselItems
                                                               .FirstOrDefault(x => x.Selected);
            int previousIndex = previousCarouselItem != null
                                ? ViewModel.SpreadCarouselViewModel.SpreadCarouselItems.IndexOf(previousCarouselItem)
                                : -1;
            if (previousCarouselItem != null) {
                previousCarouselItem.Selected = false;
            }

            // Select new carousel item
            SpreadCarouselItem currentCarouselItem = null;
            int newIndex = -1;
            // A spread-level page selects the item whose URL equals the spread's, and a
            // department-level page selects the first item, at index 0. A missing spread or item
            // leaves newIndex at -1.
            if (currentPage.CollectionIndex != -1)
            {
                var spread = department
                            ?.Collections
                            ?.ElementAtOrDefault(currentPage.CollectionIndex)
                            ?.Stories
                            ?.ElementAtOrDefault(currentPage.StoryIndex)
                            ?.Spreads
                            ?.ElementAtOrDefault(currentPage.SpreadIndex);
                if (spread != null)
                {
                    currentCarouselItem = ViewModel.SpreadCarouselViewModel
                                                   ?.SpreadCarouselItems
                                                   ?.FirstOrDefault(x => x.Url == spread.Url);
                    newIndex = currentCarouselItem != null
                               ? ViewModel.SpreadCarouselViewModel.SpreadCarouselItems.IndexOf(currentCarouselItem)
                               : -1;
                }
            }
            else
            {
                currentCarouselItem = ViewModel.SpreadCarouselViewModel
                                               .SpreadCarouselItems
                                               .FirstOrDefault();
                newIndex = currentCarouselItem != null ? 0 : -1;
            }

            if (currentCarouselItem != null) {
                currentCarouselItem.Selected = true;
            }

            // Scroll to new carousel item
            int scrollToIndex = 0;
            // Animation is kept only for a short forward move from a known item. From 10 to 20 it
            // animates, but from 10 to 50 (distance 40) or from 10 to 5 it jumps. An unknown
            // previous or new index always jumps, and an unknown new index scrolls to 0.
            if (newIndex != -1)
            {
                scrollToIndex = newIndex;
                if (previousIndex != -1)
                {
                    int distance = Math.Abs(newIndex - previousIndex);
                    if (distance > 36 || newIndex < previousIndex)
                    {
                        animate = false;
                    }
                }
                else
                {
                    animate = false;
                }
            }
            else
            {
                animate = false;
            }

            // Any running scroll is stopped first; a jump puts the item at the start with offset
            // 0.
            spreadCarousel.StopScroll();
            if (!animate) {
                ((SpreadCarouselLayoutManager)spreadCarousel.GetLayoutManager()).ScrollToPositionWithOffset(scrollToIndex, 0);
            }
            else
            {
                spreadCarousel.SmoothScrollToPosition(scrollToIndex);
            }
        }
    }
}
