/*
 * Builds the home screen's category bar of up to four shortcuts: my account, country, quick shop
 * and store locator. OnViewCreated resolves services from the IoC container, finds the views,
 * fills the titles from the view model and draws SVG icons. It then shows or hides the country,
 * store locator and quick shop groups from the session's configuration and feature flags. Each
 * shortcut's background image is its tap target. Its click handler publishes a message on the
 * TinyMessenger hub and, for every shortcut except the country one, records an analytics event.
 */
using System;
using VisibilityTool = Android.Views.ViewStates;
using Bumptech.Glide;
using TelmeZo;
using TelmeZo.Messages;
using TelmeZo.Messages.International;
using TelmeZo.ViewModels;
using Plugin.CurrentActivity;
using TinyMessenger;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using Android.Widget;
using Android.OS;
using Android.Views;

namespace NorviVio.Fragments.Home
{
    public class HomeCategoryBarFragment : BaseTPFragment<HomeCategoryBarViewModel>
    {
        private ImageView                 myAccountImageView;
        private ImageView                 countryFlagImageView;
        private ImageView                 quickshopImageView;
        private ImageView                 storeLocatorImageView;
        private ImageView                 myAccountBackgroundImageView;
        private ImageView                 countryBackgroundImageView;
        private ImageView                 quickshopBackgroundImageView;
        private ImageView                 storeLocatorBackgroundImageView;
        private TextView                  countryTextView;
        private TextView                  storeLocatorTextView;
        private TextView                  myAccountTextView;
        private TextView                  quickShopTextView;
        /// <summary>
        /// Services are resolved once in OnViewCreated and cached for the click handlers. They are
        /// null until that method has run, and the handlers are only attached at its end.
        /// </summary>
        private IClientSession             clientSession;
        private ISvgProvider              svgProvider;
        private ITinyMessengerHub         messenger;
        private IAnalyticsService          analytics;
        private ITranslationProvider       translationProvider;

        protected override int LayoutResource => Resource.Layout.home_category_bar;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            clientSession = IoCContainer.Current.Resolve<IClientSession>();
            svgProvider   = IoCContainer.Current.Resolve<ISvgProvider>();
            messenger     = IoCContainer.Current.Resolve<ITinyMessengerHub>();
            analytics     = IoCContainer.Current.Resolve<IAnalyticsService>();
            translationProvider = IoCContainer.Current.Resolve<ITranslationProvider>();
            
            myAccountImageView             = view.FindViewById<ImageView>(Resource.Id.myAccountImageView);
            countryFlagImageView           = view.FindViewById<ImageView>(Resource.Id.countryFlagImageView);
            quickshopImageView             = view.FindViewById<ImageView>(Resource.Id.quickshopImageView);
            storeLocatorImageView          = view.FindViewById<ImageView>(Resource.Id.storeLocatorImageView);
            myAccountBackgroundImageView   = view.FindViewById<ImageView>(Resource.Id.myAccountBackgroundImageView);
            countryBackgroundImageView     = view.FindViewById<ImageView>(Resource.Id.countryBackgroundImageView);
            quickshopBackgroundImageView   = view.FindViewById<ImageView>(Resource.Id.quickshopBackgroundImageView);
            storeLocatorBackgroundImageView = view.FindViewById<ImageView>(Resource.Id.storeLocatorBackgroundImageView);
            storeLocatorTextView           = view.FindViewById<TextView>(Resource.Id.storeLocatorTextView);
            countryTextView                = view.FindViewById<TextView>(Resource.Id.countryTextView);
            myAccountTextView              = view.FindViewById<TextView>(Resource.Id.myAccountTextView);
            quickShopTextView              = view.FindViewById<TextView>(Resource.Id.quickShopTextView);
            myAccountTextView              = view.FindViewById<TextView>(Resource.Id.myAccountTextView);
            countryTextView                = view.FindViewById<TextView>(Resource.Id.countryTextView);

            // Titles come from the view model first. In the international case the country title
            // is overwritten below with the session country's name.
            countryTextView.Text = ViewModel.CountrySelectorTitle;
            storeLocatorTextView.Text = ViewModel.StoreLocatorTitle;
            myAccountTextView.Text = ViewModel.MyAccountTitle;
            quickShopTextView.Text = ViewModel.QuickShopTitle;

            // Icons are rendered from SVG at 200×200 pixels. The null-conditional chain leaves the
            // image unset if the view is missing or the provider's result is not an NGraphics
            // BitmapImage.
            myAccountImageView?.SetImageBitmap(
                (svgProvider.GetSvgImage("MyAccountIcon", 200, 200, UnitType.Pixels) as NGraphics.BitmapImage)?.Bitmap);
            quickshopImageView?.SetImageBitmap(
                (svgProvider.GetSvgImage("QuickshopIcon", 200, 200, UnitType.Pixels) as NGraphics.BitmapImage)?.Bitmap);
            
            // In the international case the group shows the session country's flag and name, with
            // the flag loaded by Glide using the current activity as context. Otherwise the whole
            // group is Gone, so it takes no layout space.
            if(clientSession.AppConfig.IsInternational)
            {
                Glide.With(CrossCurrentActivity.Current.Activity).Load(clientSession.Country?.FlagImgUrl).Into(countryFlagImageView);
                countryTextView.Text = clientSession.Country?.Name;
                ToggleCountryGroup(VisibilityTool.Visible);
            }
            else
            {
                ToggleCountryGroup(VisibilityTool.Gone);
            }
            
            // The store locator group depends on the StoreLocator client feature, and its icon is
            // only rendered when the group will be shown.
            if (clientSession.FeatureIncluded(ClientFeatures.StoreLocator))
            {
                storeLocatorImageView?.SetImageBitmap(
                    (IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("StoreIcon", 200, 200, UnitType.Pixels) as NGraphics.BitmapImage)?.Bitmap);
                ToggleStoreLocatorGroup(VisibilityTool.Visible);
            }
            else
            {
                ToggleStoreLocatorGroup(VisibilityTool.Gone);
            }
            
            if (clientSession.FeatureIncluded(ClientFeatures.HomeScreenQuickshop))
            {
                ToggleQuickShopGroup(VisibilityTool.Visible);
            }
            else
            {
                ToggleQuickShopGroup(VisibilityTool.Gone);
            }

            // The background images, not the icons or labels, receive the clicks and the
            // accessibility descriptions, so each one acts as the button for its group.
            myAccountBackgroundImageView.Click += MyAccount_Clicked;
            countryBackgroundImageView.Click += Country_Clicked;
            quickshopBackgroundImageView.Click += Quickshop_Clicked;
            storeLocatorBackgroundImageView.Click += StoreLocator_Clicked;

            // Content descriptions are translation keys passed through the translation provider,
            // so screen readers get the provider's translated text.
            myAccountBackgroundImageView.ContentDescription = translationProvider.Translate("HOME_CATEGORY_BAR_MY_ACCOUNT_ICON_CONTENT_DESCRIPTION");
			countryBackgroundImageView.ContentDescription = translationProvider.Translate("HOME_CATEGORY_BAR_COUNTRY_FLAG_ICON_CONTENT_DESCRIPTION");
			quickshopBackgroundImageView.ContentDescription = translationProvider.Translate("HOME_CATEGORY_BAR_QUICK_SHOP_ICON_CONTENT_DESCRIPTION");
			storeLocatorBackgroundImageView.ContentDescription = translationProvider.Translate("HOME_CATEGORY_BAR_STORE_LOCATOR_ICON_CONTENT_DESCRIPTION");
        }

        /// <summary>
        /// The message is published without awaiting, and the analytics event is recorded
        /// immediately after.
        /// </summary>
        private void MyAccount_Clicked(object sender, EventArgs e)
        {
            messenger.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.None));
            analytics.TrackEvent("Home Screen", "Select", "home-screen-my-account-footer-cta-selected");
        }

        /// <summary>
        /// Unlike the other shortcuts, the country tap records no analytics event.
        /// </summary>
        private void Country_Clicked(object sender, EventArgs e)
        {
            messenger.PublishAsync(new SelectedCountryInfoMessage());
        }

        private void Quickshop_Clicked(object sender, EventArgs e)
        {
            messenger.PublishAsync(new QuickshopMessage());
            analytics.TrackEvent("Home Screen", "Select", "home-screen-quickshop-footer-cta-selected");
        }

        /// <summary>
        /// Passes null to StoreLocatorMessage rather than a particular store.
        /// </summary>
        private void StoreLocator_Clicked(object sender, EventArgs e)
        {
            messenger.PublishAsync(new StoreLocatorMessage(null));
            analytics.TrackEvent("Home Screen", "Select", "home-screen-store-locator-cta-selected");
        }

        /// <summary>
        /// Each Toggle method sets the same state on the label, icon and tappable background of one
        /// group, so the three always match. Gone removes them from layout and Visible restores
        /// them.
        /// </summary>
        void ToggleCountryGroup(VisibilityTool viewState)
        {
            countryTextView.Visibility = viewState;
            countryFlagImageView.Visibility = viewState;
            countryBackgroundImageView.Visibility = viewState;
        }
        
        void ToggleStoreLocatorGroup(VisibilityTool viewState)
        {
            storeLocatorTextView.Visibility = viewState;
            storeLocatorImageView.Visibility = viewState;
            storeLocatorBackgroundImageView.Visibility = viewState;
        }

        void ToggleQuickShopGroup(VisibilityTool viewState)
        {
            quickShopTextView.Visibility = viewState;
            quickshopImageView.Visibility = viewState;
            quickshopBackgroundImageView.Visibility = viewState;
        }
    }
}
