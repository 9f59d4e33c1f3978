using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// A ring spinning endlessly around the logo initial. Subclasses only name the style that
    /// colours the ring (black, grey, white, BrariTra).
    /// </summary>
    public abstract class BaseWelvalinLoadingSpinnerView : RelativeLayout
    {
        private View welvalinLoadingRing;
        private ImageView welvalinLogoInitial;

        /// <summary>
        /// The view style applied to the ring; a style the provider does not know leaves the ring
        /// as the layout draws it.
        /// </summary>
        public abstract string StyleId { get; }

        protected BaseWelvalinLoadingSpinnerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        protected BaseWelvalinLoadingSpinnerView(Context context, bool hideInitial = false) : base(context)
        {
            Initialize(context);
            HideInitial = hideInitial;
        }

        protected BaseWelvalinLoadingSpinnerView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        protected BaseWelvalinLoadingSpinnerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);

            var typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.WelvalinLoadingSpinner);
            HideInitial = typedArray.GetBoolean(Resource.Styleable.WelvalinLoadingSpinner_hideInitial, false);
            typedArray.Recycle();
        }

        private void Initialize(Context context)
        {
            // Inflating into this view must come before the lookups below.
            LayoutInflater.From(context).Inflate(Resource.Layout.welvalin_loading_spinner, this);
            welvalinLoadingRing = FindViewById<View>(Resource.Id.WelvalinLoadingSpinnerRingView);
            welvalinLogoInitial = FindViewById<ImageView>(Resource.Id.WelvalinLoadingSpinnerImageView);

            if (IoCContainer.Current != null && IoCContainer.Current.TryResolve<IAndroidViewStyleApplicator>(out var styleApplicator))
            {
                styleApplicator.ApplyStyle(welvalinLoadingRing, StyleId);
            }

            ForceAnimation();
        }

        /// <summary>
        /// Hidden means Gone, so the ring's layout no longer reserves room for the initial.
        /// </summary>
        public bool HideInitial
        {
            get => welvalinLogoInitial.Visibility != ViewStates.Visible;
            set => welvalinLogoInitial.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        }

        public void ForceAnimation()
        {
            // Pivot at the ring's centre; one turn a second, repeated forever.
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

        public void StopAnimation()
        {
            // Clearing the animation leaves the ring at whatever angle it had reached.
            welvalinLoadingRing.ClearAnimation();
        }
    }
}
