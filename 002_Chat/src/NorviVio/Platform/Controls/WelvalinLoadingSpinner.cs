/*
 * A white RelativeLayout that inflates a ring view and a logo image, then spins the ring as soon
 * as it is built. StopAnimation clears the spin and ForceAnimation starts it again.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Chat;

namespace NorviVio.Platform.Controls
{
    public class WelvalinLoadingSpinner : RelativeLayout
    {
        private View welvalinLoadingRing;
        private ImageView nLogo;

        public WelvalinLoadingSpinner(Context context) : base(context)
        {
            initView(context);
        }

        public WelvalinLoadingSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            initView(context);
        }

        public WelvalinLoadingSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            initView(context);
        }

        void initView(Context context)
        {
            // Inflated with this view as the root, so the FindViewById calls below find the ring
            // and the logo.
            LayoutInflater.From(context).Inflate(Resource.Layout.welvalin_loading_spinner, this);
            welvalinLoadingRing = FindViewById<View>(Resource.Id.WelvalinLoadingSpinnerRingView);
            nLogo = FindViewById<ImageView>(Resource.Id.WelvalinLoadingSpinnerImageView);
            SetBackgroundColor(Color.White);
            ForceAnimation();
        }

        public void ForceAnimation()
        {
            // Rotates from 0 to 360 degrees around the ring's centre, at half its own width and
            // height. Each turn takes 1000 ms at constant speed, and a RepeatCount of -1 repeats
            // without end.
            using (RotateAnimation rotateAnimation = new RotateAnimation(0, 360, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f))
            {
                rotateAnimation.Duration = 1000;
                rotateAnimation.Interpolator = (new LinearInterpolator());
                rotateAnimation.RepeatCount = -1;
                welvalinLoadingRing.StartAnimation(rotateAnimation);
            }
        }

        public void StopAnimation()
        {
            // Removes the running rotation; ForceAnimation starts a new one.
            welvalinLoadingRing.ClearAnimation();
        }
    }
}
