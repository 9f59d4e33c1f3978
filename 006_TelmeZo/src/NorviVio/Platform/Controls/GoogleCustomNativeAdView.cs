using System;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Ads.DoubleClick;
using Android.Gms.Ads.Formats;
using Android.Runtime;
using Android.Widget;
using NorviVio.Platform.Infrastructure;

namespace NorviVio.Platform.Controls
{
    /// <summary>
    /// Holds the custom native ad of a screen's ad unit. The ad is requested when the view is made;
    /// once one arrives it is kept here, its impression is recorded and the screen is told, and the
    /// screen places the view by the ad's position. When no ad is served nothing happens.
    /// </summary>
    public class GoogleCustomNativeAdView : FrameLayout, INativeCustomTemplateAdOnCustomTemplateAdLoadedListener
    {
        /// <summary>
        /// The custom template id of the ad unit is not in this code, so the request names none
        /// and the ad server picks the unit's template.
        /// </summary>
        private const string CustomTemplateId = null;

        private readonly Action onAdLoaded;

        public string AdUnitId { get; }

        /// <summary>
        /// The ad on show, or null while none has been served.
        /// </summary>
        public INativeCustomTemplateAd CustomTemplateAd { get; private set; }

        protected GoogleCustomNativeAdView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public GoogleCustomNativeAdView(Context context, string adUnitId, Action onAdLoaded) : base(context)
        {
            AdUnitId = adUnitId;
            this.onAdLoaded = onAdLoaded;

            var adLoader = new AdLoader.Builder(context, adUnitId)
                .ForCustomTemplateAd(CustomTemplateId, this, null)
                .WithAdListener(new CustomAdListener())
                .Build();
            adLoader.LoadAd(new PublisherAdRequest.Builder().Build());
        }

        public void OnCustomTemplateAdLoaded(INativeCustomTemplateAd ad)
        {
            CustomTemplateAd = ad;
            ad.RecordImpression();
            onAdLoaded?.Invoke();
        }

        /// <summary>
        /// The position the ad asks for ("Top" or "Bottom"), from its AdPosition text asset.
        /// </summary>
        public string GetAdPostion()
        {
            return CustomTemplateAd?.GetText(global::TelmeZo.Constants.GoogleAdProperties.Keys.Position)?.ToString();
        }
    }
}
