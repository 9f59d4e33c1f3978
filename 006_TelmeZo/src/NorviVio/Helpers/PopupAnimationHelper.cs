/*
 * Fades a view's alpha through the given float values after a start delay. The view is made
 * visible when the animation starts and set Gone when it ends, whatever the final alpha. With
 * values {0, 1, 0}, the view fades in, fades out, then leaves the layout. Duration and delay are
 * in milliseconds.
 */
using Android.Animation;
using Android.Views.Animations;

namespace NorviVio.Helpers
{
    public class PopupAnimationHelper : Animation
    {
        public static void PopupAnimation(float[] values, Android.Views.View view, long duration, long delay)
        {
            ValueAnimator animation = ValueAnimator.OfFloat(values);
            animation.SetDuration(duration);
            animation.StartDelay = delay;
            animation.AnimationStart += (object sender, System.EventArgs e) =>
            {
                view.Visibility = Android.Views.ViewStates.Visible;
            };
            animation.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
            {
                float value = (float)e.Animation.AnimatedValue;
                view.Alpha = value;
            };
            animation.AnimationEnd += (object sender, System.EventArgs e) =>
            {
                view.Visibility = Android.Views.ViewStates.Gone;
            };
            animation.Start();
        }
    }
}
