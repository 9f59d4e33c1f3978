/*
 * Shows one promotional banner image and turns taps on it into banner actions. OnCreateView calls
 * LoadData, which loads the image from bannerContent through Glide on the UI thread and then makes
 * this fragment the image's click listener. On the homepage, a successful load also resizes the
 * image. OnClick maps the content's message type to a MonetateBannerActionType and passes it to
 * BannerAction. BannerAction drops repeat taps, closes the navigation drawer and hands the action
 * to the MonetateService resolved in OnCreate. bannerContent must be set before OnCreateView for
 * the image to load, and OnClick reads it again at tap time.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using NorviVio.Activities.Start;
using NorviVio.Helpers;
using TelmeZo.Extensions;
using TelmeZo.Models.Monetate;
using TelmeZo.Services;
using TotalPlatformCommon.Shared;

namespace NorviVio.Fragments.Monetate
{
    public class MonetateBannerFragment : BaseFragment, View.IOnClickListener
    {
        private MonetateService monetateService;
        protected override int LayoutResource => Resource.Layout.monetate_fragment;
        private ImageView bannerImageView;
        /// <summary>
        /// Time of the last accepted tap, in milliseconds from SystemClock.ElapsedRealtime. It
        /// starts at 0, so the first tap passes the debounce check.
        /// </summary>
        private long lastClickTime = 0;
        public MonetateBannerContentData bannerContent;
        private bool shouldHidePrimaryNav;
        private bool isHomepage;

        /// <summary>
        /// Both flags are only stored here: shouldHidePrimaryNav is applied in OnCreate, and
        /// isHomepage decides in LoadData whether the banner height is adjusted after the image
        /// loads.
        /// </summary>
        public MonetateBannerFragment(bool shouldHidePrimaryNav = false, bool isHomepage = false)
        {
            this.shouldHidePrimaryNav = shouldHidePrimaryNav;
            this.isHomepage = isHomepage;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.monetateService = IoCContainer.Current.Resolve<MonetateService>();
            this.HidePrimaryNavigation = this.shouldHidePrimaryNav;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            this.bannerImageView = view.FindViewById<ImageView>(Resource.Id.monetateImageView);
            LoadData();

            return view;
        }

        public void OnClick(View v)
        {
            if (this.bannerContent != null)
            {
                // Unknown message types do nothing. ViewProduct passes variable as a product code,
                // and the two web page types pass it as a URL; a null variable becomes an empty
                // string.
                switch (this.bannerContent.messageType)
                {
                    case "ViewProduct":
                        BannerAction(MonetateBannerActionType.ProductPage, this.bannerContent?.variable ?? "", null);
                        break;
                    case "WelvalinCreditWebPage":
                        // This case acts when the NPUI cookie flag is true, and also when the
                        // session or its cookies are null, because the null-coalescing default is
                        // true.
                        if (TelmeZo.Models.ClientSession.Current?.AppCookies?.NPUI ?? true)
                        {
                            BannerAction(MonetateBannerActionType.Braritra, null, this.bannerContent?.variable ?? "");
                        }
                        break;
                    case "OtherWebPage":
                        BannerAction(MonetateBannerActionType.Web, null, this.bannerContent?.variable ?? "");
                        break;
                }
            }
        }

        public void LoadData()
        {
            ((Android.App.Activity)this.Activity)?.RunOnUiThread(() =>
            {
                var bannerLoadListener = new GenericGlideRequestListener();
                bannerLoadListener.SuccesAction = () =>
                {
                    if (isHomepage)
                    {
                        AdjustBannerHeight();
                    }
                };
                
                Glide
                    .With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                    .Load(this.bannerContent?.imageURL ?? "")
                    .Listener(bannerLoadListener)
                    .Into(this.bannerImageView);

                // The click listener is set only here, so taps do nothing until LoadData has run
                // on the UI thread.
                this.bannerImageView.SetOnClickListener(this);
            });
        }

        public void BannerAction(MonetateBannerActionType actionType, String productCode, String url)
        {
            // Taps less than 1000 ms after the last accepted one are ignored. For example, a last
            // tap at 5000 ms and a new one at 5600 ms gives 600, so the method returns without
            // updating lastClickTime.
            if (SystemClock.ElapsedRealtime() - this.lastClickTime < 1000)
            {
                return;
            }
            this.lastClickTime = SystemClock.ElapsedRealtime();

            ((Android.App.Activity)this.Activity).RunOnUiThread(() =>
            {
                (this.Activity as StartPhoneActivity)?.drawerLayout?.CloseDrawers();
            });

            // The drawer close above is only queued on the UI thread and only applies inside
            // StartPhoneActivity, so the service call does not wait for it.
            this.monetateService.ExecuteBannerAction(actionType, productCode, url);
        }

        public void AdjustBannerHeight()
        {
            // Replaces the layout params with ConstraintLayout params that match the parent's
            // width and wrap the image's height.
            this.bannerImageView.LayoutParameters = new AndroidX.ConstraintLayout.Widget.ConstraintLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent
            );

            // In landscape, the banner height will be adjusted to the screen real state
            if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                // The height becomes ScreenHeightDp divided by 0.8, truncated to an int; for
                // example, 360 gives 450.
                this.bannerImageView.LayoutParameters.Height = (int)(Resources.Configuration.ScreenHeightDp / 0.8);
            }
        }
    }
}
