/*
 * Turns AdListener events into optional delegates supplied at construction. Loaded and
 * failed-to-load events pass the associated PublisherAdView to their delegate; opened, clicked,
 * left-application and closed events call theirs with no arguments. A delegate left null makes its
 * event a no-op, and the parameterless constructor leaves them all null.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.DoubleClick;
using System;

namespace NorviVio.Platform.Infrastructure
{
    public class CustomAdListener : AdListener
    {
        private Action<PublisherAdView> onAdLoadedAction;
        private Action<PublisherAdView> onAdFailedToLoadAction;
        private Action onAdOpenedAction;
        private Action onAdClickedAction;
        private Action onAdLeftApplicationAction;
        private Action onAdClosedAction;

        private PublisherAdView AssociatedGoogleAdView;

        public CustomAdListener()
        {
        }

        /// <summary>
        /// The ad view is stored only to be passed back to the loaded and failed delegates; this
        /// constructor does not attach the listener to it.
        /// </summary>
        public CustomAdListener(PublisherAdView associatedGoogleAdView, Action<PublisherAdView> onAdLoadedAction = null, Action<PublisherAdView> onAdFailedToLoadAction = null, Action onAdOpenedAction = null, Action onAdClickedAction = null, Action onAdLeftApplicationAction = null, Action onAdClosedAction = null)
        {
            AssociatedGoogleAdView = associatedGoogleAdView;
            this.onAdLoadedAction = onAdLoadedAction;
            this.onAdFailedToLoadAction = onAdFailedToLoadAction;
            this.onAdOpenedAction = onAdOpenedAction;
            this.onAdClickedAction = onAdClickedAction;
            this.onAdLeftApplicationAction = onAdLeftApplicationAction;
            this.onAdClosedAction = onAdClosedAction;
        }

        public override void OnAdLoaded()
        {
            onAdLoadedAction?.Invoke(AssociatedGoogleAdView);
        }

        public override void OnAdFailedToLoad(int errorCode)
        {
            // The error code is not passed on, so the failure delegate cannot tell why loading
            // failed.
            onAdFailedToLoadAction?.Invoke(AssociatedGoogleAdView);
        }

        public override void OnAdOpened()
        {
            onAdOpenedAction?.Invoke();
        }

        public override void OnAdClicked()
        {
            onAdClickedAction?.Invoke();
        }

        public override void OnAdLeftApplication()
        {
            onAdLeftApplicationAction?.Invoke();
        }

        /// <summary>
        /// Not an override; OnAdClosed calls it when the ad closes, and it may also be called directly.
        /// </summary>
        public void onAdClosed()
        {
            onAdClosedAction?.Invoke();
        }

        public override void OnAdClosed()
        {
            onAdClosed();
        }
    }
}
