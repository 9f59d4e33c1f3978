// Stand-in for Android.Gms.Ads.Formats INativeCustomTemplateAd and its listeners
// (Xamarin.GooglePlayServices.Ads): a loaded custom native ad (none is ever loaded here).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Gms.Ads.Formats
{
	public partial interface INativeCustomTemplateAd : IJavaObject
	{
		string CustomTemplateId { get; }

		IList<string> AvailableAssetNames { get; }

		Java.Lang.ICharSequence GetText(string assetName);

		void PerformClick(string assetName);

		void RecordImpression();
	}

	public partial interface INativeCustomTemplateAdOnCustomTemplateAdLoadedListener : IJavaObject
	{
		void OnCustomTemplateAdLoaded(INativeCustomTemplateAd ad);
	}

	public partial interface INativeCustomTemplateAdOnCustomClickListener : IJavaObject
	{
		void OnCustomClick(INativeCustomTemplateAd ad, string assetName);
	}
}
