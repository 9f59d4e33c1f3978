using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace NorviVio.Helpers
{
    /// <summary>
    /// Snaps the spreads list so a spread's top edge rests at the top of the list: the spread
    /// nearest the top when a scroll settles, or the welvalin or previous one after a fling.
    /// </summary>
    public class VerticalSpreadsSnapHelper : SnapHelper
    {
        public override int[] CalculateDistanceToFinalSnap(RecyclerView.LayoutManager layoutManager, View targetView)
        {
            return new[] { 0, targetView.Top - layoutManager.PaddingTop };
        }

        public override View FindSnapView(RecyclerView.LayoutManager layoutManager)
        {
            View closest = null;
            var closestDistance = int.MaxValue;
            for (int i = 0; i < layoutManager.ChildCount; i++)
            {
                var child = layoutManager.GetChildAt(i);
                var distance = Math.Abs(child.Top - layoutManager.PaddingTop);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closest = child;
                }
            }
            return closest;
        }

        public override int FindTargetSnapPosition(RecyclerView.LayoutManager layoutManager, int velocityX, int velocityY)
        {
            var snapView = FindSnapView(layoutManager);
            if (snapView == null)
            {
                return RecyclerView.NoPosition;
            }

            var position = layoutManager.GetPosition(snapView) + (velocityY > 0 ? 1 : velocityY < 0 ? -1 : 0);
            return Math.Max(0, Math.Min(position, layoutManager.ItemCount - 1));
        }
    }
}
