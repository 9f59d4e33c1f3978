// Stand-in for the PhotoView binding's listener interfaces and ScaleChangedEventArgs.
using System;
using Android.Runtime;
using Android.Widget;

namespace ImageViews.Photo
{
	public partial interface IOnPhotoTapListener : IJavaObject
	{
		void OnPhotoTap(ImageView view, float x, float y);
	}

	public partial interface IOnScaleChangedListener : IJavaObject
	{
		void OnScaleChange(float scaleFactor, float focusX, float focusY);
	}

	public partial class ScaleChangedEventArgs : EventArgs
	{
		public ScaleChangedEventArgs(float scaleFactor, float focusX, float focusY)
		{
			ScaleFactor = scaleFactor;
			FocusX = focusX;
			FocusY = focusY;
		}

		public float ScaleFactor { get; }

		public float FocusX { get; }

		public float FocusY { get; }
	}
}
