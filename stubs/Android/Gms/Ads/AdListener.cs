// Stand-in for Android.Gms.Ads AdListener, AdSize and AdLoader (Xamarin.GooglePlayServices.Ads). Ads are a
// service that is not rebuilt here: every ad request answers "no fill" to its listener.
using System;
using System.Threading;
using Android.Content;
using Android.Gms.Ads.DoubleClick;
using Android.Gms.Ads.Formats;

namespace Android.Gms.Ads
{
	public abstract partial class AdListener : Java.Lang.Object
	{
		public virtual void OnAdLoaded()
		{
		}

		public virtual void OnAdFailedToLoad(int errorCode)
		{
		}

		public virtual void OnAdOpened()
		{
		}

		public virtual void OnAdClicked()
		{
		}

		public virtual void OnAdLeftApplication()
		{
		}

		public virtual void OnAdClosed()
		{
		}
	}

	public sealed partial class AdSize : Java.Lang.Object
	{
		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }

		public int Height { get; }
	}

	public partial class AdRequest : Java.Lang.Object
	{
		public const int ErrorCodeInternalError = 0;
		public const int ErrorCodeInvalidRequest = 1;
		public const int ErrorCodeNetworkError = 2;
		public const int ErrorCodeNoFill = 3;
	}

	public partial class AdLoader : Java.Lang.Object
	{
		readonly AdListener listener;

		AdLoader(AdListener listener)
		{
			this.listener = listener;
		}

		public bool IsLoading { get; private set; }

		// No ad is served: the listener hears "no fill" on the UI thread.
		public void LoadAd(PublisherAdRequest request)
		{
			IsLoading = true;
			Action answer = () =>
			{
				IsLoading = false;
				listener?.OnAdFailedToLoad(AdRequest.ErrorCodeNoFill);
			};
			var sync = SynchronizationContext.Current;
			if (sync == null)
				answer();
			else
				sync.Post(_ => answer(), null);
		}

		public partial class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly string adUnitId;
			AdListener listener;

			public Builder(Context context, string adUnitId)
			{
				this.context = context;
				this.adUnitId = adUnitId;
			}

			/// <summary>
			/// The template id and both listeners are dropped, so OnCustomTemplateAdLoaded is never
			/// called, whereas with the ads library a matching ad reaches the loaded listener.
			/// </summary>
			public Builder ForCustomTemplateAd(string templateId, INativeCustomTemplateAdOnCustomTemplateAdLoadedListener onCustomTemplateAdLoadedListener, INativeCustomTemplateAdOnCustomClickListener onCustomClickListener)
			{
				return this;
			}

			public Builder WithAdListener(AdListener listener)
			{
				this.listener = listener;
				return this;
			}

			public AdLoader Build() => new AdLoader(listener);
		}
	}
}
