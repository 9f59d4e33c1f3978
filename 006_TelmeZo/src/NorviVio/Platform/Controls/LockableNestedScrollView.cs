using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Widget;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// The nested scroll view of the home and web pages, whose scroll position the pages save and
    /// restore.
    /// </summary>
    public class LockableNestedScrollView : NestedScrollView
    {
        protected LockableNestedScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public LockableNestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
