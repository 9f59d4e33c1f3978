/*
 * Animation that shrinks a view's height linearly from its measured height to zero and then hides
 * it. Collapse reads MeasuredHeight, so the view must already have been measured. The duration is
 * one millisecond per density-independent pixel: 300 px at density 2 runs 150 ms. On the final
 * frame the view is set Gone instead of being given height 0.
 */
using System;
using Android.Views;
using Android.Views.Animations;
namespace NorviVio.Helpers
{
    public class CollapseAnimation : Animation
    {
        private View v;
        private int initialHeight;
        private readonly float epsilon = 1e-13f;

        public CollapseAnimation(View v, int initialHeight)
        {
            this.v = v;
            this.initialHeight = initialHeight;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            base.ApplyTransformation(interpolatedTime, t);
            if (Math.Abs(interpolatedTime - 1) < epsilon)
                v.Visibility = ViewStates.Gone;
            else
            {
                // With initialHeight 200 at interpolatedTime 0.25, the height becomes 200 - 50 =
                // 150.
                v.LayoutParameters.Height = initialHeight - (int)(initialHeight * interpolatedTime);
                v.RequestLayout();
            }
        }

        public static void Collapse(View v)
        {
            int initialHeight = v.MeasuredHeight;
            Animation a = new CollapseAnimation(v, initialHeight);
            a.Duration = (int)(initialHeight / v.Context.Resources.DisplayMetrics.Density);
            v.StartAnimation(a);
        }
    }
}
