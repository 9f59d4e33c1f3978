// Stand-in for Android.Views.SurfaceView and ISurfaceHolder: a view with a surface whose format is kept.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public partial class SurfaceView : View
	{
		public SurfaceView(Context context) : base(context)
		{
		}

		public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected SurfaceView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public ISurfaceHolder Holder { get; } = new SurfaceHolder();

		/// <summary>
		/// This does nothing here. In Android it puts the surface above its window.
		/// </summary>
		public void SetZOrderOnTop(bool onTop)
		{
		}

		sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
		{
			public Format Format { get; private set; }

			public void SetFormat(Format format) => Format = format;
		}
	}

	public partial interface ISurfaceHolder : IJavaObject
	{
		void SetFormat(Format format);
	}
}
