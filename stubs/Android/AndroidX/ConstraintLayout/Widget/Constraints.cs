// Stand-in for AndroidX.ConstraintLayout.Widget.Constraints (Xamarin.AndroidX.ConstraintLayout): a view
// group holding constraints for a ConstraintSet.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
	public partial class Constraints : ViewGroup
	{
		public Constraints(Context context) : base(context)
		{
		}

		public Constraints(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected Constraints(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

	}
}
