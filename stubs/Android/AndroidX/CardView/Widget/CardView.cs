// Stand-in for AndroidX.CardView.Widget.CardView (Xamarin.AndroidX.CardView): a FrameLayout with rounded
// corners and elevation.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.CardView.Widget
{
	public partial class CardView : FrameLayout
	{
		public CardView(Context context) : base(context)
		{
		}

		/// <summary>
		/// Radius and CardElevation are not read from attrs here, unlike the library's CardView.
		/// </summary>
		public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public float Radius { get; set; }

		public float CardElevation { get; set; }
	}
}
