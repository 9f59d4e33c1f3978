/*
 * GridLayoutManager variant whose constructors only pass through to the base. It reports no
 * support for predictive item animations, so RecyclerView lays out changes without the pre-layout
 * pass those animations need.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.Common
{
    public class SearchGridLayoutManager : GridLayoutManager
    {
        /// <summary>
        /// Runtime constructor used when wrapping an existing Java instance.
        /// </summary>
        public SearchGridLayoutManager(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public SearchGridLayoutManager(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr,
            int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public SearchGridLayoutManager(Context context, int spanCount) : base(context, spanCount)
        {
        }

        public SearchGridLayoutManager(Context context, int spanCount, int orientation,
            bool reverseLayout) : base(context, spanCount, orientation, reverseLayout)
        {
        }
        public override bool SupportsPredictiveItemAnimations()
        {
            return false;
        }
    }
}
