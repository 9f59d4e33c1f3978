/*
 * A RelativeLayout that inflates a spinner layout into itself, shows an icon bitmap over a ring
 * view and spins the ring without end. Every constructor calls Initialize first, which finds the
 * two child views, loads the icon and starts the animation. The attribute and bool constructors
 * then set HideInitial, which needs the icon view that Initialize found. HideInitial has no field
 * of its own; its state is the icon view's visibility.
 */
using Android.Content;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using Android.Views.Animations;

namespace NorviVio.Platform.Controls
{
    public sealed class LoadingSpinnerView : RelativeLayout
    {
        private Android.Views.View welvalinLoadingRing;
        private ImageView welvalinLogoInitial;
        private int loadingSpinnerViewId = Resource.Layout.welvalin_loading_spinner;
        private int welvalinLoadingRingId = Resource.Id.WelvalinLoadingSpinnerRingView;
        private int welvalinLogoImageViewId = Resource.Id.WelvalinLoadingSpinnerImageView;
        private string welvalinIconInitialOnlyImageName = "WelvalinIcon";

        public LoadingSpinnerView(Context context) : base(context)
        {
            Initialize(context);
        }

        public LoadingSpinnerView(Context context, bool hideInitial) : base(context)
        {
            Initialize(context);
            HideInitial = hideInitial;
        }

        public LoadingSpinnerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);

            // Reads hideInitial from the WelvalinLoadingSpinner styleable, false when the
            // attribute is absent.
            var backTypedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.WelvalinLoadingSpinner);
            HideInitial = backTypedArray.GetBoolean(Resource.Styleable.WelvalinLoadingSpinner_hideInitial, false);
        }

        public LoadingSpinnerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);

            var backTypedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.WelvalinLoadingSpinner);
            this.HideInitial = backTypedArray.GetBoolean(Resource.Styleable.WelvalinLoadingSpinner_hideInitial, false);
        }

        private void Initialize(Context context)
        {
            // The layout and view ids come from the fields' initialisers, which run before the
            // base constructor, so they are set when this runs.
            var view = LayoutInflater.From(context)
                                     .Inflate(loadingSpinnerViewId, this);

            // Inflating with this as root attaches the layout, so these lookups search the newly
            // added children.
            welvalinLoadingRing = FindViewById<Android.Views.View>(welvalinLoadingRingId);
            welvalinLogoInitial = FindViewById<ImageView>(welvalinLogoImageViewId);

            var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
            // The provider's result must be a BitmapImage or the cast throws; the icon is rendered
            // at 64 by 64.
            var bitmapImage = (BitmapImage)svgProvider.GetSvgImage(welvalinIconInitialOnlyImageName, 64, 64);
            var androidBitmap = bitmapImage.Bitmap;
            welvalinLogoInitial.SetImageBitmap(androidBitmap);

            ForceAnimation();
        }

        public bool HideInitial
        {
            // Both Gone and Invisible count as hidden, though the setter only ever uses Gone.
            get => welvalinLogoInitial.Visibility != ViewStates.Visible;
            set
            {
                welvalinLogoInitial.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public void ForceAnimation()
        {
            // Pivots of 0.5, 0.5 relative to the ring turn it about its centre, one turn per 1000
            // ms at constant speed, and RepeatCount -1 repeats forever. Calling this again starts
            // a fresh animation in place of the running one.
            using (var rotateAnimation = new RotateAnimation(0.0f, 360.0f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f)
            {
                Duration = 1000,
                Interpolator = new LinearInterpolator(),
                RepeatCount = -1
            })
            {
                welvalinLoadingRing.StartAnimation(rotateAnimation);   
            }
        }
    }
}
