// Stand-in for the PhotoView binding's ImageViews.Photo.PhotoViewAttacher: zoom for an ImageView. It takes
// the view's touches: a tap reports where on the photo it fell (0..1 of the view), a double tap steps the
// zoom through medium, maximum and back to minimum, reporting each scale change.
using System;
using Android.Views;
using Android.Widget;

namespace ImageViews.Photo
{
	public partial class PhotoViewAttacher : Java.Lang.Object, View.IOnTouchListener
	{
		const long DoubleTapTimeout = 300;

		readonly ImageView imageView;
		IOnScaleChangedListener scaleChangeListener;
		IOnPhotoTapListener photoTapListener;
		float scale = 1f;
		long lastTapTime = -DoubleTapTimeout;
		float downX, downY;

		public PhotoViewAttacher(ImageView imageView)
		{
			this.imageView = imageView;
			imageView.SetOnTouchListener(this);
			ScaleType = imageView.GetScaleType();
			imageView.SetScaleType(ImageView.ScaleType.Matrix);
		}

		public float MinimumScale { get; set; } = 1f;

		public float MediumScale { get; set; } = 1.75f;

		public float MaximumScale { get; set; } = 3f;

		/// <summary>How the photo is fitted before zooming (the view itself is drawn through a matrix).</summary>
		public ImageView.ScaleType ScaleType { get; set; }

		public float Scale
		{
			get => scale;
			set => SetScale(value, imageView.Width / 2f, imageView.Height / 2f);
		}

		public event EventHandler<ScaleChangedEventArgs> ScaleChange
		{
			add
			{
				scaleChangeHandlers += value;
				scaleChangeListener = new ScaleChangeEventDispatcher(this);
			}
			remove => scaleChangeHandlers -= value;
		}

		EventHandler<ScaleChangedEventArgs> scaleChangeHandlers;

		public void SetOnScaleChangeListener(IOnScaleChangedListener listener) => scaleChangeListener = listener;

		public void SetOnPhotoTapListener(IOnPhotoTapListener listener) => photoTapListener = listener;

		/// <summary>Called when the photo changed: the zoom goes back to the fitted (minimum) scale.</summary>
		public void Update()
		{
			scale = MinimumScale;
		}

		void SetScale(float value, float focusX, float focusY)
		{
			value = Math.Max(MinimumScale, Math.Min(MaximumScale, value));
			float factor = value / scale;
			scale = value;
			scaleChangeListener?.OnScaleChange(factor, focusX, focusY);
		}

		public bool OnTouch(View v, MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Down:
					downX = e.GetX();
					downY = e.GetY();
					return true;
				case MotionEventActions.Up:
					if (Math.Abs(e.GetX() - downX) > 10 || Math.Abs(e.GetY() - downY) > 10)
						return true;
					if (e.EventTime - lastTapTime <= DoubleTapTimeout)
					{
						lastTapTime = -DoubleTapTimeout;
						float next = scale < MediumScale ? MediumScale : scale < MaximumScale ? MaximumScale : MinimumScale;
						SetScale(next, e.GetX(), e.GetY());
					}
					else
					{
						lastTapTime = e.EventTime;
						float width = Math.Max(1, v.Width);
						float height = Math.Max(1, v.Height);
						photoTapListener?.OnPhotoTap(imageView, e.GetX() / width, e.GetY() / height);
					}
					return true;
				default:
					return true;
			}
		}

		sealed partial class ScaleChangeEventDispatcher : Java.Lang.Object, IOnScaleChangedListener
		{
			readonly PhotoViewAttacher attacher;

			public ScaleChangeEventDispatcher(PhotoViewAttacher attacher)
			{
				this.attacher = attacher;
			}

			public void OnScaleChange(float scaleFactor, float focusX, float focusY) => attacher.scaleChangeHandlers?.Invoke(attacher, new ScaleChangedEventArgs(scaleFactor, focusX, focusY));
		}
	}
}
