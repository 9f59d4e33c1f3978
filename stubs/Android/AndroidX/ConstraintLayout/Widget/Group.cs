// Stand-in for AndroidX.ConstraintLayout.Widget.Group (Xamarin.AndroidX.ConstraintLayout): a helper whose
// visibility is given to the views it references (constraint_referenced_ids).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.ConstraintLayout.Widget
{
	public partial class Group : ConstraintHelper
	{
		public Group(Context context) : base(context)
		{
		}

		public Group(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected Group(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override ViewStates Visibility
		{
			get => base.Visibility;
			set
			{
				base.Visibility = value;
				foreach (var view in ReferencedViews())
					view.Visibility = value;
			}
		}
	}
}
