// Stand-in for Android.Gms.Ads.DoubleClick PublisherAdView and PublisherAdRequest
// (Xamarin.GooglePlayServices.Ads): a banner view whose requests answer "no fill".
using System;
using System.Threading;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Gms.Ads.DoubleClick
{
	public partial class PublisherAdView : ViewGroup
	{
		public PublisherAdView(Context context) : base(context)
		{
		}

		public PublisherAdView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected PublisherAdView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string AdUnitId { get; set; }

		public AdListener AdListener { get; set; }

		public AdSize[] AdSizes { get; private set; }

		public void SetAdSizes(params AdSize[] adSizes) => AdSizes = adSizes;

		/// <summary>
		/// Neither AdUnitId nor AdSizes is checked: the ads library throws IllegalStateException
		/// when they are unset, while this stub answers no fill.
		/// </summary>
		public void LoadAd(PublisherAdRequest request)
		{
			Action answer = () => AdListener?.OnAdFailedToLoad(AdRequest.ErrorCodeNoFill);
			var sync = SynchronizationContext.Current;
			if (sync == null)
				answer();
			else
				sync.Post(_ => answer(), null);
		}

		public void Destroy()
		{
		}
	}

	public sealed partial class PublisherAdRequest : Java.Lang.Object
	{
		PublisherAdRequest()
		{
		}

		public sealed partial class Builder : Java.Lang.Object
		{
			public PublisherAdRequest Build() => new PublisherAdRequest();
		}
	}
}
