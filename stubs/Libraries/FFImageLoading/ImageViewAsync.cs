// Stand-in for FFImageLoading.Views.ImageViewAsync: the ImageView FFImageLoading loads into.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FFImageLoading.Views
{
	public partial class ImageViewAsync : ImageView
	{
		public ImageViewAsync(Context context) : base(context)
		{
		}

		public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected ImageViewAsync(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
