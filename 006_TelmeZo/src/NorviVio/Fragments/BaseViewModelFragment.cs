using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using Com.Syrilor.Androidsdk;
using System.Collections.Generic;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using TotalPlatformCommon.Shared;
using Android.Gms.Ads.Formats;
using Akavache;
using Android.Gms.Ads;
using System.Reactive.Linq;

namespace NorviVio.Fragments
{
    /// <summary>
    /// Fragment bound to a view model of type T, optionally gated behind a Syrilor waiting room
    /// before the model is initialised.
    /// </summary>
    public abstract class BaseViewModelFragment<T> : BaseFragment, IQueueListener where T : class, IBaseViewModel
    {
        /// <summary>
        /// True from the moment the waiting room opens until a queue callback clears it; if it is
        /// still true on resume, the user came back without passing.
        /// </summary>
        private bool inQueue;
        /// <summary>
        /// Set only by the engine's passed callback, after which OnResume skips all further queue
        /// handling for this instance.
        /// </summary>
        private bool queuePassed;
        /// <summary>
        /// Holds the saved state of a queueable fragment so that OnQueuePassed can later choose
        /// between InitAsync and PrepareForReUse.
        /// </summary>
        private Bundle bundle;

        public GoogleCustomNativeAdView AdView;

        public INativeCustomTemplateAd GoogleCustomNativeAdObject;

        #region BaseModalSheet Touch properties
        /// <summary>
        /// Default = true
        /// Set modal with drag to dissmiss to true
        /// </summary>
        public bool ModalOutSideTouchDissmisable { get; set; }

        public int TopMarginOriginalValue;

        public int ActualTopMarginValue;

        public float LastTouchX;
        public float LastTouchY;
        public float InitialTouchY;

        public PopUpHeaderImageType ModalHeaderImageType;
        #endregion

        /// <summary>
        /// When false, each fragment constructs its own model through the container; when true, the
        /// model is resolved from the container instead.
        /// </summary>
        public virtual bool IsStaticViewModel => false;

        T viewModelReference;

        public virtual bool AdsSupported => false;

        public virtual bool Queueable => false;

        public virtual List<string> SupportedAdPositions => new List<string>();

        public virtual AdSize[] SupportedAdSizes => new AdSize[] { new AdSize(320, 250) };

        public T ViewModel
        {
            get
            {
                // Created on first read; the setter can inject a model, and setting null makes the
                // next read create one again.
                if (viewModelReference == null)
                {
                    if (!IsStaticViewModel)
                    {
                        viewModelReference = IoCContainer.Current.Construct<T>();
                    }
                    else
                    {
                        viewModelReference = IoCContainer.Current.Resolve<T>();
                    }
                }

                return viewModelReference;
            }
            set
            {
                viewModelReference = value;
            }
        }

        protected void GA_TrackScreenName()
        {
            // Each tracker is skipped when its screen name is null.
            if (ViewModel.ScreenName != null)
            {
                Analytics.TrackScreenName(ViewModel.ScreenName);
            }

            if(ViewModel.PixelScreenName != null)
            {
                Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Other, true, string.Empty, ViewModel.PixelScreenName));
            }
        }

        protected BaseViewModelFragment(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Only this constructor sets the modal defaults; the JNI constructor leaves the property
        /// false and the header type at its enum default.
        /// </summary>
        public BaseViewModelFragment() : base()
        {
            ModalOutSideTouchDissmisable = true;
            ModalHeaderImageType = PopUpHeaderImageType.CheveronDown;
        }

        /// <summary>
        /// Because the override is async void, the base call runs synchronously but the awaited
        /// model work finishes after OnCreate has returned, so later lifecycle methods may run
        /// before it completes.
        /// </summary>
        public override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (!Queueable)
            {
                // A null bundle means a first creation, so the model is initialised; a restored
                // fragment reuses its model instead.
                if (savedInstanceState == null)
                {
                    await ViewModel.InitAsync();
                }
                else
                {
                    await ViewModel.PrepareForReUse();
                }
            }
            else
            {
                bundle = savedInstanceState;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The ad view is built before inflation so that it already exists when the
            // view-creation hook and subclass view setup run.
            GoogleAdViewSetup();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnResume()
        {
            if (Queueable)
            {
                SyriLorPassedToken syriLorPassedToken = null;

                try
                {
                    // Blocks until the cached token is read; a missing key throws
                    // KeyNotFoundException, which leaves the token null.
                    syriLorPassedToken = BlobCache.UserAccount.GetObject<SyriLorPassedToken>("SyriLorToken").Wait();
                }
                catch (KeyNotFoundException) { }

                if(inQueue)
                {
                    // The waiting room was shown and the user returned without a pass, so the host
                    // is asked to go back.
                    this.Activity.OnBackPressed(); // Kicked to Queue try and go back
                }
                else if (!queuePassed 
                    && 
                    (
                        syriLorPassedToken == null || (syriLorPassedToken?.AuthTime < DateTime.Now.Subtract(new TimeSpan(1, 0, 0, 0)))
                    ))
                {
                    // Reached when the queue hasn't passed and the token is missing or older than
                    // one day; for example, a token from 30 hours ago is before now minus 24
                    // hours, so the queue runs, while one from 2 hours ago falls to the last
                    // branch.
                    var queue = new SyriLorEngine(this.Context, "SYRILOR_CUSTOMER_ID", ClientSession.Current.AppConfig.SyriLorEventID, this);

                    try
                    {
                        queue.Run(this.Activity);
                    }
                    catch (Exception)
                    {
                        // If the engine throws on start, the fragment carries on as if the queue
                        // had passed.
                        inQueue = false;
                        // The task isn't awaited; the model work carries on in the background.
                        OnQueuePassed().ConfigureAwait(false);
                    }
                }
                else if (!queuePassed)
                {
                    // A token less than a day old skips the queue. queuePassed is not set here, so
                    // each later resume takes this branch and calls OnQueuePassed again.
                    inQueue = false;
                    OnQueuePassed().ConfigureAwait(false);
                }
            }

            // Queue handling runs first, and then BaseFragment applies the navigation visibility.
            base.OnResume();
        }

        public override void OnStop()
        {
            // Reading ViewModel here creates a model if none exists yet.
            ViewModel?.ClearWatchers();
            base.OnStop();
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs on every start, including returns from the background, so each one is tracked.
            GA_TrackScreenName();
        }

        public override async void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // The base writes outState first; the model's recycle work is awaited after this
            // override has returned.
            await ViewModel.PrepareForRecycle();
        }

        public override void OnConfigurationChanged(global::Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        public virtual async Task OnQueuePassed()
        {
            // For a fragment that isn't queueable, bundle is never assigned, so this path always
            // initialises.
            if (bundle == null)
            {
                await ViewModel.InitAsync();
            }
            else
            {
                await ViewModel.PrepareForReUse();
            }
        }

        public void GoogleAdViewSetup()
        {
            string unitID = ViewModel.GoogleAddUnitID;

            // All three conditions must hold; otherwise AdView keeps its previous value.
            if(ClientSession.Current.FeatureIncluded("OnScreenAdvertising")
                && AdsSupported
                && !unitID.IsNullOrEmpty())
            {
                AdView = new GoogleCustomNativeAdView(Context, unitID, OnCustomTemplateAdLoaded);
            }
        }

        #region Syrilor Overrides
        /// <summary>
        /// An error, a disabled queue and an unavailable service all let the fragment proceed
        /// without storing a token or setting queuePassed, so a later resume with no valid token
        /// starts the queue again.
        /// </summary>
        public virtual void OnError(Error p0, string p1)
        {
            inQueue = false;
            OnQueuePassed().ConfigureAwait(false);
        }

        public virtual void OnQueueDisabled()
        {
            inQueue = false;
            OnQueuePassed().ConfigureAwait(false);
        }

        public virtual void OnSyriLorUnavailable()
        {
            inQueue = false;
            OnQueuePassed().ConfigureAwait(false);
        }

        public virtual void OnQueuePassed(QueuePassedInfo p0)
        {
            // Stores the event id and the current time; OnResume's one-day check reads only
            // AuthTime.
            BlobCache.UserAccount.InsertObject("SyriLorToken", new SyriLorPassedToken(ClientSession.Current.AppConfig.SyriLorEventID, DateTime.Now));
            queuePassed = true;
            inQueue = false;
            OnQueuePassed().ConfigureAwait(false);
        }

        public virtual void OnQueueViewWillOpen()
        {
            // Marks the user as inside the waiting room so that the next OnResume backs out.
            inQueue = true;
        }

        /// <summary>
        /// Passed to the ad view as its loaded callback; empty here, so subclasses override it to
        /// show the ad.
        /// </summary>
        public virtual void OnCustomTemplateAdLoaded()
        {
            
        }
        #endregion
    }
}
