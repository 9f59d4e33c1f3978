using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.DrawerLayout.Widget;

namespace NorviVio.Views
{
    /// <summary>
    /// The drawer layout of the phone shell, with the menu drawer at the start and the bag drawer
    /// at the end.
    /// </summary>
    public class WelvalinDrawerLayout : DrawerLayout
    {
        protected WelvalinDrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WelvalinDrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
