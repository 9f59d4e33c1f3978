/*
 * Shows a full-screen, pinch-zoomable product image with a vertical thumbnail strip, a title bar
 * and a close button. OnCreateView finds the views, wires the thumbnail adapter and the scroll
 * buttons, and then calls InitMainImage. InitMainImage loads the image at initialImagePosition
 * with Glide. The PhotoViewAttacher that adds zooming exists only after a load succeeds, so every
 * use of photoViewAttacher checks for null. Tapping a thumbnail reloads the main image through
 * ZoomAdapter_OnItemClick. OnStop clears the image and sets fromPause, and the next OnStart
 * reloads it. LandscapeChanges resizes the thumbnail strip whenever the configuration changes.
 */
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using NorviVio.Adapters.ProductPage;
using Plugin.CurrentActivity;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using NorviVio.Helpers;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using ImageViews.Photo;
using View = Android.Views.View;
using ViewStates = Android.Views.ViewStates;
using static TotalPlatformCommon.Shared.IoCContainer;
using NGraphics;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace NorviVio.Fragments.ProductPage
{
    /// <summary>
    /// Implements the photo tap and scale listener interfaces so that the attacher created in
    /// InitMainImage can report back to this instance.
    /// </summary>
    public class ImageZoomFragment : Fragment, ImageViews.Photo.IOnPhotoTapListener, ImageViews.Photo.IOnScaleChangedListener 
    {
        /// <summary>
        /// Full-size image URLs, indexed by the same positions as thumbnails. When it is null, the
        /// fragment was built with the parameterless constructor, and InitMainImage and
        /// OnConfigurationChanged then do nothing.
        /// </summary>
        List<string> productShotURLs;
        View ContainerView;
        string TitleText;
        string ItemNumber;
        List<string> thumbnails;
        ImageView mainImageView;
        /// <summary>
        /// Stays null until the first successful Glide load in InitMainImage, so LandscapeChanges
        /// can run before it exists.
        /// </summary>
        PhotoViewAttacher photoViewAttacher;
        RecyclerView recyclerView;
        ImageButton closeImageButton;
        LinearLayout RecyclerviewHolder;
        /// <summary>
        /// When true, the main image uses FitCenter from OnCreateView onward, and portrait layout
        /// leaves the attacher's scale type unchanged.
        /// </summary>
        bool isSBC = false;
        /// <summary>
        /// Set in OnStop, where the drawable is released, and checked in OnStart so the image is
        /// loaded again only after a stop.
        /// </summary>
        bool fromPause = false;
        ImageButton thumbnailImageButtonUp;
        ImageButton thumbnailImageButtonDown;
        TextView imageZoomTitleTextView;
        RelativeLayout imageZoomProductTitleContainerRelativeLayout;
        public ProductPageBaseFragment PreviousFragment { get; set; }
        int initialImagePosition;
        /// <summary>
        /// While true, ShowHideThumbnailsAndTitle keeps the title, thumbnail strip and scroll
        /// buttons hidden, so only the close button follows the requested state.
        /// </summary>
        bool isStyleWith;

        public delegate void CloseActionCallback(); 
        /// <summary>
        /// Invoked on every OnPause, not only when the user closes the zoom.
        /// </summary>
        public CloseActionCallback CloseCallback;
        public ClearanceItemInfoItem ClearanceItem;

        /// <summary>
        /// A public parameterless constructor is what Android uses to recreate a fragment. Built
        /// this way, no URLs are set and the image-loading paths return early.
        /// </summary>
        public ImageZoomFragment()
        {
        }

        public ImageZoomFragment(List<string> imageUrls, List<string> thumbnails, int imagePosition, string title, string itemNumber, bool isSBC = false)
        {
            productShotURLs = imageUrls;
            TitleText = title;
            initialImagePosition = imagePosition;
            ItemNumber = itemNumber;
            this.thumbnails = thumbnails;
            this.isSBC = isSBC;
        }
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            // Without URLs the layout fields may not match a loaded image, so configuration
            // changes are ignored.
            if (productShotURLs == null) return;
            LandscapeChanges();
        }

        public void LandscapeChanges()
        {
            // With a single image there is nothing to browse, so the whole thumbnail holder is
            // hidden and no sizing is done.
            if (productShotURLs.Count == 1)
            {
                RecyclerviewHolder.Visibility = ViewStates.Gone;
                return;
            }

            DisplayMetrics displayMetrics = Resources.DisplayMetrics;
            bool isPhone = DeviceDetail.Current.Client.AppMode == AppMode.Phone;
            // The names are crossed: height holds the pixel width and width holds the pixel
            // height. The first branch therefore runs when the screen is wider than it is tall,
            // for example 2400 x 1080.
            var height = displayMetrics.WidthPixels;
            var width = displayMetrics.HeightPixels;
            // landscape
            if (height > width)
            {
                if (photoViewAttacher != null)
                {
                    photoViewAttacher.ScaleType = ImageView.ScaleType.FitCenter;
                }
                // Converts 20 dp to pixels using the device density. At density 3.0 this gives 60
                // px of top padding above the thumbnails.
                int value = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 20, Context.Resources.DisplayMetrics);
                RecyclerviewHolder.SetPadding(0, value, 0, 0);
                // In landscape, phones get a 200 dp thumbnail strip and other devices get 700 dp.
                // At density 2.0 that is 400 px or 1400 px.
                if (isPhone)
                {
                    var recyclerViewHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 200, Context.Resources.DisplayMetrics);
                    LinearLayout.LayoutParams lpRv = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, recyclerViewHeight);
                    recyclerView.LayoutParameters = lpRv;
                }
                else
                {
                    var recyclerViewHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 700, Context.Resources.DisplayMetrics);
                    LinearLayout.LayoutParams lpRv = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, recyclerViewHeight);
                    recyclerView.LayoutParameters = lpRv;
                }
            }
            else // portrait
            {
                if (photoViewAttacher != null)
                {
                    // In portrait the image is pinned to the top with FitStart, except in the
                    // isSBC mode, which keeps the FitCenter set in OnCreateView.
                    if (!isSBC)
                    {
                        photoViewAttacher.ScaleType = ImageView.ScaleType.FitStart;
                    }
                }
                int value = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 20, Context.Resources.DisplayMetrics);
                RecyclerviewHolder.SetPadding(0, value, 0, 0);
                // Portrait uses one 400 dp strip height for every device type.
                var recyclerViewHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 400, Context.Resources.DisplayMetrics);
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, recyclerViewHeight);
                recyclerView.LayoutParameters = lp;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (fromPause)
            {
                fromPause = false;
                // Reloads the image that OnStop cleared. It uses initialImagePosition, not the
                // thumbnail selected most recently.
                InitMainImage();
            }
        }
        public override void OnPause()
        {
            // Lets the creator react whenever the fragment pauses, for example when it is popped
            // or the app goes to the background.
            CloseCallback?.Invoke();
            base.OnPause();
        }

        public override void OnStop()
        {
            // Releasing the drawable frees the bitmap while the fragment is not visible, and
            // fromPause makes OnStart restore it.
            mainImageView.SetImageDrawable(null);
            fromPause = true;
            if (PreviousFragment?.View != null)
            {
                // Makes the underlying product page reachable again for accessibility services
                // once the zoom is no longer shown.
                PreviousFragment.View.ImportantForAccessibility = ImportantForAccessibility.Yes;
            }
            base.OnStop();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
         Bundle savedInstanceState)
        {
            ContainerView = inflater.Inflate(Resource.Layout.Fragment_ProductPage_Image_Zoom, container, false);
            mainImageView = ContainerView.FindViewById<ImageView>(Resource.Id.ImageZoomProductImage);
            if (isSBC)
            {
                mainImageView.SetScaleType(ImageView.ScaleType.FitCenter);
            }
            imageZoomTitleTextView = ContainerView.FindViewById<TextView>(Resource.Id.imageZoomTitleTextView);
            imageZoomTitleTextView.Text = TitleText;
            imageZoomProductTitleContainerRelativeLayout = ContainerView.FindViewById<RelativeLayout>(Resource.Id.imageZoomProductTitleContainerRelativeLayout);
            closeImageButton = ContainerView.FindViewById<ImageButton>(Resource.Id.CloseImageButton);
            IPixelDIPConverterProvider pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            // Sizes the close button to 44 dp in pixels through the injected converter.
            closeImageButton.LayoutParameters.Width = pixelDIPConverterProvider.GetPixelFromDips(44);
            closeImageButton.LayoutParameters.Height = pixelDIPConverterProvider.GetPixelFromDips(44);
            closeImageButton.SetImageResource(Resource.Drawable.dome_close);
            closeImageButton.SetBackgroundResource(Resource.Drawable.dome_close_bg);
            closeImageButton.Click += (sender, e) =>
            {
                IDictionary<string, string> data = new Dictionary<string, string>();
                // Analytics is recorded only for closes made with this button; leaving by other
                // routes does not tag this event.
                data.Add("State", "Closed by User");
                data.Add("ProductID", ItemNumber);
                Analytics.TagEvent("Product Page", "Initiated Image Zoom", data);
                // Popping the back stack removes this fragment, which in turn leads to OnPause and
                // OnStop.
                Activity.SupportFragmentManager.PopBackStack();
            };
            recyclerView = ContainerView.FindViewById<RecyclerView>(Resource.Id.ImageZoomThumbnailRecyclerView);
            // Uses a near-white color with alpha 96 of 255, so the thumbnail strip is partly
            // see-through over the image.
            recyclerView.SetBackgroundColor(new Android.Graphics.Color(250, 250, 250, 96));
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            RecyclerviewHolder = ContainerView.FindViewById<LinearLayout>(Resource.Id.ImageZoomThumbnailRecyclerViewHolder);
            // Marks the starting thumbnail so the adapter's selection matches the image that
            // InitMainImage loads first.
            var adapter = new ImageZoomAdapter(thumbnails, Activity)
            {
                SelectedItemIdx = initialImagePosition
            };
            adapter.ItemSelectedCallback = new ImageZoomAdapter.OnItemClick(ZoomAdapter_OnItemClick);
            recyclerView.SetAdapter(adapter);
            thumbnailImageButtonUp = ContainerView.FindViewById<ImageButton>(Resource.Id.ThumbnailUpImageButton);
            // The SVG provider's result is cast to BitmapImage to get an Android Bitmap. If it
            // returns another type, the cast yields null and reading Bitmap throws.
            thumbnailImageButtonUp.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SuperZoomDomeTop", 70, unitType: TelmeZo.Enumerations.UnitType.Dp) as BitmapImage).Bitmap);
            thumbnailImageButtonUp.Click += ThumbnailRecyclerViewScrollUp;

            thumbnailImageButtonDown = ContainerView.FindViewById<ImageButton>(Resource.Id.ThumbnailDownImageButton);
            thumbnailImageButtonDown.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SuperZoomDomeBottom", 70, unitType: TelmeZo.Enumerations.UnitType.Dp) as BitmapImage).Bitmap);
            thumbnailImageButtonDown.Click += ThumbnailRecyclerViewScrollDown;


            // Must run after all views are found, because it ends by calling LandscapeChanges,
            // which uses RecyclerviewHolder and recyclerView.
            InitMainImage();
            // Phones show the controls at once. Other devices start with them hidden until a tap
            // or a zoom change shows them.
            if (DeviceDetail.Current.Client.AppMode == AppMode.Phone)
            {
                ShowHideThumbnailsAndTitle(ViewStates.Visible);
            }
            else
            {
                ShowHideThumbnailsAndTitle(ViewStates.Gone);
            }

            SetupAccessibility();

            return ContainerView;
        }

        void SetupAccessibility()
        {
            closeImageButton.ContentDescription = "Close zoom".Translate();
            thumbnailImageButtonUp.ContentDescription = "Image collection up".Translate();
            thumbnailImageButtonDown.ContentDescription = "Image collection down".Translate();
        }

        void PhotoViewAttacher_ScaleChange(object sender, ImageViews.Photo.ScaleChangedEventArgs e)
        {
            // Ensure that thumbnails and close button are always visible 
            // when the iamge is reset to its origional scale
            if ((int)photoViewAttacher.Scale == 0)
            {
                ShowHideThumbnailsAndTitle(ViewStates.Visible);
            } 
            // Keep the controls visible while any of them is still shown
            else if (recyclerView.Visibility != ViewStates.Gone || closeImageButton.Visibility != ViewStates.Gone)
            {
                ShowHideThumbnailsAndTitle(ViewStates.Visible);
            }
        }

        public void OnScaleChange(float p0, float p1, float p2)
        {
            // If both the strip and the close button are already hidden, nothing is changed.
            // Otherwise all the controls are shown together.
            if (recyclerView.Visibility == ViewStates.Gone && closeImageButton.Visibility == ViewStates.Gone) return;

            ShowHideThumbnailsAndTitle(ViewStates.Visible);
        }

        private void InitMainImage()
        {
            if (productShotURLs == null) return;
            
            if (productShotURLs.Count > 0)
            {
                var requestListener = new GenericGlideRequestListener();
                // Glide can call the listener off the UI thread, so the attacher is created inside
                // RunOnUiThread. Activity may be null if the fragment has already detached.
                requestListener.SuccesAction = () =>
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        // A new attacher is made after each successful initial load, with zoom
                        // capped at four times the fitted size.
                        photoViewAttacher = new PhotoViewAttacher(mainImageView);
                        photoViewAttacher.MaximumScale = 4f;
                        photoViewAttacher.SetOnScaleChangeListener(this);
                        photoViewAttacher.SetOnPhotoTapListener(this);
                        photoViewAttacher.ScaleChange += PhotoViewAttacher_ScaleChange;
                        photoViewAttacher.Update();
                    });
                };
                // Indexes productShotURLs with initialImagePosition, so the position must be less
                // than the list count.
                Glide.With(CrossCurrentActivity.Current.Activity)
                     .Load(productShotURLs[initialImagePosition])
                     .Listener(requestListener)
                     .Into(mainImageView);
            }
            // Runs right away, before the asynchronous load finishes, so photoViewAttacher may
            // still be null or may still be the attacher from an earlier load.
            LandscapeChanges();
        }

        public void OnPhotoTap(ImageView p0, float p1, float p2)
        {
            ShowHideThumbnailsAndTitle(ViewStates.Visible);
        }

        /// <summary>
        /// Applies one visibility to all five controls. The isStyleWith override then hides all of
        /// them except the close button.
        /// </summary>
        void ShowHideThumbnailsAndTitle(ViewStates state)
        {
          
            recyclerView.Visibility = state;
            closeImageButton.Visibility = state;
            imageZoomProductTitleContainerRelativeLayout.Visibility = state;
            thumbnailImageButtonUp.Visibility = state;
            thumbnailImageButtonDown.Visibility = state;
            if(isStyleWith)
            {
                imageZoomProductTitleContainerRelativeLayout.Visibility = ViewStates.Gone;
                thumbnailImageButtonUp.Visibility = ViewStates.Gone;
                thumbnailImageButtonDown.Visibility = ViewStates.Gone;
                recyclerView.Visibility = ViewStates.Gone;
            }
        }


        void ZoomAdapter_OnItemClick(int position)
        {
            // Clearing first stops the old image from showing while the new one downloads.
            mainImageView.SetImageDrawable(null);
            var requestListener = new GenericGlideRequestListener();

            // Only refreshes an attacher that already exists, so it fits the new drawable's size.
            // No attacher is created here.
            requestListener.SuccesAction = () =>
            {
                Activity?.RunOnUiThread(() =>
                {
                    photoViewAttacher?.Update();
                });
            };
            Glide.With(CrossCurrentActivity.Current.Activity)
                 .Load(productShotURLs[position])
                 .Listener(requestListener)
                 .Into(mainImageView);
        }

        /// <summary>
        /// Scrolls down by one item. With 5 thumbnails and item 2 fully visible last, it scrolls to
        /// 3; at item 4 it does nothing. The check uses the image URL count, not the thumbnail
        /// count.
        /// </summary>
        void ThumbnailRecyclerViewScrollDown(object sender, Object e)
        {
            var lm = (LinearLayoutManager)recyclerView.GetLayoutManager();
            var lastCompleletlyVisibleItemPos = lm.FindLastCompletelyVisibleItemPosition();
            // FindLastCompletelyVisibleItemPosition returns -1 when no item is fully visible,
            // which makes the target position 0.
            if (productShotURLs.Count - 1 != lastCompleletlyVisibleItemPos)
            {
                recyclerView.SmoothScrollToPosition(lastCompleletlyVisibleItemPos + 1);
            }
        }

        /// <summary>
        /// Scrolls up by one item. If item 3 is the first fully visible one, it scrolls to 2; at
        /// item 0 it stops.
        /// </summary>
        void ThumbnailRecyclerViewScrollUp(object sender, Object e)
        {
            var lm = (LinearLayoutManager)recyclerView.GetLayoutManager();

            var firstCompleletlyVisibleItemPos = lm.FindFirstCompletelyVisibleItemPosition();
            if (firstCompleletlyVisibleItemPos != 0)
            {
                recyclerView.SmoothScrollToPosition(firstCompleletlyVisibleItemPos - 1);
            }

        }
    }
}
