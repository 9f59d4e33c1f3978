/*
 * Shows the selected sofa fabric from SBCDataContext.Current.Content: a hero image and a swatch
 * image loaded with Glide, the name, colour, price, delivery and description text, and an
 * order-swatch button. Tapping that button fades in a spinner, disables the button and calls
 * OrderSwatch on the data context. While the fragment is resumed it listens to the session's
 * property changes. Once BagUpdateInProgress turns false it opens the add-to-bag popover, and that
 * popover's complete or failed callback fades the spinner out and re-enables the button.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Bumptech.Glide;
using NorviVio.Activities.Start;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TelmeZo.Extensions;
using System.ComponentModel;

namespace NorviVio.Fragments.SofaBedChairs
{
    public class SBCFabricInfoFragment : BaseFragment, Android.Views.View.IOnClickListener, Animation.IAnimationListener
    {
        private ImageView SofaImageViewAsync;
        private ImageView SwatchImageViewAsync;
        private TextViewWithCustomFont FabricNameTextView;
        private TextViewWithCustomFont FabricColourTextView;
        private TextViewWithCustomFont PriceTextView;
        private TextViewWithCustomFont DeliveryTextView;
        private TextViewWithCustomFont MultilineDescriptionTextView;
        private TextViewWithCustomFont OrderSwatchTextView;
        private View OrderSwatchView;
        private WelvalinLoadingSpinnerView OrderSwatchLoadingSpinner;

        protected override int LayoutResource => Resource.Layout.fragment_sbc_fabric_info;

        public SBCFabricInfoFragment()
        {
            HidePrimaryNavigation = true;
            AnimationResource = Resource.Animation.slidedown;
            ExitAnimationResource = Resource.Animation.slideup;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            // The view references must be found before UpdateUI and the click listener run,
            // because both use the fields without null checks.
            SetViewReferencees(view);
            UpdateUI();
            OrderSwatchView.SetOnClickListener(this);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause, so the handler runs only while the fragment
            // is resumed and the session keeps no reference to a paused fragment.
            ClientSession.Current.CurrentSession.PropertyChanged += LaunchConfirmationPopUp;

        }

        public override void OnPause()
        {
            base.OnPause();
            ClientSession.Current.CurrentSession.PropertyChanged -= LaunchConfirmationPopUp;
        }

        private void SetViewReferencees(View view)
        {
            SofaImageViewAsync = view.FindViewById<ImageView>(Resource.Id.sbc_fabric_hero_image);
            FabricNameTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_fabric_name);
            FabricColourTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_fabric_colour);
            PriceTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_price);
            DeliveryTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_delivery);
            MultilineDescriptionTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_description);
            OrderSwatchTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.sbc_order_swatch_txt);
            SwatchImageViewAsync = view.FindViewById<ImageView>(Resource.Id.sbc_side_tab_swatch_image);
            OrderSwatchView = view.FindViewById<View>(Resource.Id.sbc_order_swatch_cta);
            OrderSwatchLoadingSpinner = view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.sbc_order_swatch_loading_spinner);

        }

        /// <summary>
        /// Reads every value from SBCDataContext.Current.Content on each call, so calling it again
        /// refreshes all text and both images from the current selection.
        /// </summary>
        public void UpdateUI()
        {
            // FirstOrDefault() gives null on an empty PrimaryImagery list. The ?. covers a null list.
            var sofaFabricImage = SBCDataContext.Current.Content.PrimaryImagery?.FirstOrDefault()?.Image ?? "";
            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
            .Load(sofaFabricImage)
            .Into(SofaImageViewAsync);

            FabricNameTextView.Text = SBCDataContext.Current.Content?.SelectedItem?.Fabric ?? "";
            FabricColourTextView.Text = SBCDataContext.Current.Content?.SelectedItem?.Colour ?? "";
            // A missing item or price falls back to 0, so a zero price is formatted rather than
            // left blank; the final ?? covers FormattedPrice returning null.
            PriceTextView.Text = ClientSession.Current.ContentConfig.Currency.FormattedPrice(SBCDataContext.Current?.Content?.SelectedItem?.Price ?? 0) ?? "";
            // Only the delivery description falls back to N/A; the translated "Delivered in"
            // prefix is always shown.
            DeliveryTextView.Text = "Delivered in".Translate() + " " + (SBCDataContext.Current.Content?.SelectedItem?.DeliveryDesc ?? "N/A");
            MultilineDescriptionTextView.Text = SBCDataContext.Current.Content.SelectedItem.SwatchDescription ?? "";

            // The "**" delimiter matches the markers around FREE in the translated text, and the
            // ARGB values 255, 0, 0, 0 are opaque black.
            TextViewHelpers.SetCustomFontforSubString(OrderSwatchTextView, "**", new FontPropertiesObject
            {
                Text = "Order this swatch for **FREE**".Translate(),
                FontName = "Fonts/AzoSans-Medium.otf",
                Context = Context,
                ChangeColour = true,
                ColorA = 255,
                ColorR = 0,
                ColorG = 0,
                ColorB = 0
            });

            // List.Find returns null when no entry has the SideTabSwatchImage key, so the URL then
            // falls back to an empty string.
            var swatchImageUrl = SBCDataContext.Current.Content.ItemImagery.Find(x => x.Key == "SideTabSwatchImage")?.ImageThumb ?? "";
            var thumbnailGenericGlideRequestListener = new GenericGlideRequestListener();
            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
            .Load(swatchImageUrl)
            .Listener(thumbnailGenericGlideRequestListener)
            .Into(SwatchImageViewAsync);
        }

        public void OnClick(View v)
        {
            // Only the order-swatch view registers this fragment as its click listener, but the id
            // check keeps other views from triggering an order.
            if (v.Id == OrderSwatchView.Id)
            {
                Animation fadeInAnimation = new AlphaAnimation(0, 1);
                fadeInAnimation.Interpolator = new AccelerateInterpolator();
                fadeInAnimation.Duration = Resources.GetInteger(Resource.Integer.ShortTweenAnimationTimeMs);
                fadeInAnimation.RepeatCount = 0;

                // The spinner is made visible first so that the fade from alpha 0 to 1 is actually
                // drawn.
                OrderSwatchLoadingSpinner.Visibility = ViewStates.Visible;
                OrderSwatchLoadingSpinner.StartAnimation(fadeInAnimation);
                // Clearing the listener stops repeat taps from placing another order while one is
                // pending; AddToBagComplete sets it again.
                OrderSwatchView.SetOnClickListener(null);

                SBCDataContext.Current.OrderSwatch();
            }
        }

        private void LaunchConfirmationPopUp(object sender, PropertyChangedEventArgs e)
        {
            // PropertyChanged fires for every session property, so this reacts only when
            // BagUpdateInProgress has just changed and is now false, meaning the bag update has
            // finished.
            if (e.PropertyName == "BagUpdateInProgress" && !ClientSession.Current.CurrentSession.BagUpdateInProgress)
            {
                // If the data context, content or selected item is null, variantID is null and the
                // popover is skipped.
                var variantID = SBCDataContext.Current?.Content?.SelectedItem?.SwatchItemNumber.ToString();
                var optionID = SBCDataContext.Current?.Content?.SelectedItem?.SwatchOptionCode;

                if (!string.IsNullOrEmpty(variantID) && !string.IsNullOrEmpty(optionID))
                {
                    // The popover needs the shopping bag view model held by the hosting
                    // StartPhoneActivity, so under any other activity no popover is shown.
                    if ((Activity as StartPhoneActivity)?.shoppingBagPhoneFragment?.ViewModel is ShoppingBagViewModel viewModel)
                    {
                        var atbPopover = new AddToBagPopoverHelper(this, viewModel);
                        // Success and failure share one handler, so the spinner is dismissed and
                        // the button re-armed either way.
                        atbPopover.AddToBagCompleteDelegate += AddToBagComplete;
                        atbPopover.AddToBagFailedDelegate += AddToBagComplete;
                        atbPopover.ShowPopover(variantID, optionID);
                    }
                }
            }
        }

        public void AddToBagComplete()
        {
            Animation fadeOutAnimation = new AlphaAnimation(1, 0);
            // A view animation does not change the view's real visibility, so OnAnimationEnd hides
            // the spinner; without it the spinner would reappear at full opacity after the fade.
            fadeOutAnimation.SetAnimationListener(this);
            fadeOutAnimation.Interpolator = new AccelerateInterpolator(); // animation will start slowly and speed up
            fadeOutAnimation.Duration = Resources.GetInteger(Resource.Integer.ShortTweenAnimationTimeMs);
            fadeOutAnimation.RepeatCount = 0;

            OrderSwatchLoadingSpinner.StartAnimation(fadeOutAnimation);
            OrderSwatchView.SetOnClickListener(this);
        }

        /// <summary>
        /// Only the fade-out animation has this listener, so this runs once the spinner has faded
        /// out.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            OrderSwatchLoadingSpinner.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Required by Animation.IAnimationListener; nothing needs to happen on repeat or start.
        /// </summary>
        public void OnAnimationRepeat(Animation animation)
        {

        }

        public void OnAnimationStart(Animation animation)
        {

        }

    }
}
