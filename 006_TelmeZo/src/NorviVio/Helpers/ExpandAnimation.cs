/*
 * Animation that grows a view from 1 px to its measured height, then switches the height to
 * WrapContent so later content changes still resize it. Expand measures the view, shrinks it to 1
 * px, makes it visible and starts the animation. Its duration is one millisecond per dp of target
 * height: 240 px at density 1.5 gives 160 ms. GetAnimationDuration returns that same dp figure for
 * a given width spec without animating.
 */
using System;
using Android.Views;
using Android.Views.Animations;

namespace NorviVio.Helpers
{
    public class ExpandAnimation : Animation
    {
        private View v;
        private int targetHeight;
        private readonly float epsilon = 1e-13f;

        public ExpandAnimation(View v, int targetHeight)
        {
            this.v = v;
            this.targetHeight = targetHeight;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            base.ApplyTransformation(interpolatedTime, t);

            v.LayoutParameters.Height = Math.Abs(interpolatedTime - 1) < epsilon ? ViewGroup.LayoutParams.WrapContent : (int)(targetHeight * interpolatedTime);
            v.RequestLayout();
        }

        public static void Expand(View v)
        {
            v.Measure(-1, -2);
            int targetHeight = v.MeasuredHeight;

            v.LayoutParameters.Height = 1;

            v.Visibility = ViewStates.Visible;
            Animation a = new ExpandAnimation(v, targetHeight);
            a.Duration = (int)(targetHeight / v.Context.Resources.DisplayMetrics.Density);

            v.StartAnimation(a);
        }

        public static float GetAnimationDuration(View v, int expandWidth)
        {
            // A height spec of 0 is UNSPECIFIED mode, which lets the view report its full content
            // height at the given width.
            v.Measure(expandWidth, 0);
            return v.MeasuredHeight / v.Context.Resources.DisplayMetrics.Density;
        }
    }
}
