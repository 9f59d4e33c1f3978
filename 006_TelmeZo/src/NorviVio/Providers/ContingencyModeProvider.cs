/*
 * Shows and removes a contingency fragment over the current Android activity when the base
 * provider decides it is needed. The constructor subscribes to the static activity state event so
 * that every resume re-runs ShowOrHideIfNeeded, and Dispose removes that subscription. Show and
 * hide both hop to the main thread, re-read the current activity there, and use the fragment tag
 * "ContingencyPhoneFragment" as the marker that IsViewInHierarchy checks, so a second add or a
 * remove when nothing is shown is skipped. The splash activity gets the fragment in its own frame
 * layout without a back-stack entry, while other activities get it in the main frame layout with
 * one.
 */
using System;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using NorviVio.Activities;
using NorviVio.Activities.Start;
using NorviVio.Fragments.Contingency;
using Plugin.Connectivity.Abstractions;
using TinyMessenger;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;
using Xamarin.Essentials;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace NorviVio.Providers
{
    public class ContingencyModeProvider : TotalPlatformCommon.Android.Providers.SupportProviders.ContingencyModeProvider, IDisposable
    {
        private readonly IFragmentProvider _fragmentProvider;
        private bool _disposedValue;

        public ContingencyModeProvider(IConnectivity connectivity, IClientSession clientSession, ITinyMessengerHub messenger, IFragmentProvider fragmentProvider) : base(connectivity, clientSession, messenger)
        {
            _fragmentProvider = fragmentProvider;
            Xamarin.Essentials.Platform.ActivityStateChanged += Platform_ActivityStateChanged;
        }

        /// <summary>
        /// Returns an already completed task and does no work.
        /// </summary>
        protected override Task AttemptInitAsync() => Task.CompletedTask;

        private void Platform_ActivityStateChanged(object sender, ActivityStateChangedEventArgs e)
        {
            if (e.State == ActivityState.Resumed)
            {
                ShowOrHideIfNeeded();
            }
        }

        /// <summary>
        /// Prefers a fragment the fragment provider can build for ContingencyViewModel; if
        /// TryCreateFragment fails, it falls back to constructing ContingencyPhoneFragment through
        /// the IoC container.
        /// </summary>
        private Fragment CreateFragment(Android.Content.Context context)
        {
            if (_fragmentProvider.TryCreateFragment<ContingencyViewModel>(context, out Fragment fragment))
            {
                return fragment;
            }

            var navigationFragment = IoCContainer.Current.Construct<ContingencyPhoneFragment>();

            return navigationFragment;
        }

        /// <summary>
        /// Returns null when the current activity is not an AppCompatActivity or is finishing or
        /// destroyed, so the show and hide paths stop instead of starting a transaction on an
        /// activity that is going away.
        /// </summary>
        private AppCompatActivity GetActivity()
        {
            var activity = Xamarin.Essentials.Platform.CurrentActivity as AppCompatActivity;

            if (activity == null)
                return null;

            if (activity.IsFinishing || activity.IsDestroyed)
                return null;

            return activity;
        }

        protected override void ShowIfNeeded()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var activity = GetActivity();
                if (activity == null)
                    return;

                // Already shown, so a repeated resume does not stack a second copy.
                if (IsViewInHierarchy())
                    return;

                if (activity is SplashActivity)
                {
                    ShowSplashContingency(activity);
                    return;
                }

                // The start activity can veto the overlay through CanShowContingency.
                if (activity is StartPhoneActivity phoneActivity && !phoneActivity.CanShowContingency)
                    return;

                var fragment = CreateFragment(activity);

                var transaction = activity.SupportFragmentManager.BeginTransaction();

                if (transaction != null)
                {
                    // The back-stack entry lets back navigation pop the overlay.
                    transaction.AddToBackStack("ContingencyPhoneFragment");
                    transaction.Add(Resource.Id.mainFrameLayout, fragment, "ContingencyPhoneFragment");
                }

                // CommitAllowingStateLoss lets the commit go through even after the activity has
                // saved its state, where a plain Commit would throw.
                transaction.CommitAllowingStateLoss();
            });
        }

        private void ShowSplashContingency(AppCompatActivity activity)
        {
            var fragment = CreateFragment(activity);

            var transaction = activity.SupportFragmentManager.BeginTransaction();

            transaction.Add(Resource.Id.splashFrameLayout, fragment, "ContingencyPhoneFragment");
            transaction.CommitAllowingStateLoss();
        }

        protected override void HideIfNeeded()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var activity = GetActivity();
                if (activity == null)
                    return;

                if (!IsViewInHierarchy())
                    return;

                // Looks the fragment up by the same tag used when adding it.
                var fragment = activity.SupportFragmentManager.FindFragmentByTag("ContingencyPhoneFragment");

                var transaction = activity.SupportFragmentManager.BeginTransaction();

                transaction.Remove(fragment);
                transaction.CommitAllowingStateLoss();
            });
        }

        /// <summary>
        /// Runs on the calling thread, unlike show and hide, and reports false when there is no
        /// usable activity.
        /// </summary>
        public override bool IsViewInHierarchy()
        {
            var activity = GetActivity();
            if (activity == null)
                return false;

            return activity.SupportFragmentManager.FindFragmentByTag("ContingencyPhoneFragment") != null;
        }

        /// <summary>
        /// The flag makes repeated disposal a no-op; unsubscribing stops the static event from
        /// keeping this provider alive.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    Xamarin.Essentials.Platform.ActivityStateChanged -= Platform_ActivityStateChanged;
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
