/*
 * Shows a countdown for one product. An item-number message triggers a banner-content request, and
 * an end-time message starts a one-second timer that refreshes the view until that time passes.
 * The view supplies PresentView, UpdateView and DismissView, and these are called as the countdown
 * starts, ticks and runs out. A non-null timer means a countdown is live, and both ShouldShow and
 * TimeRemainingString read it. Pause and Resume suspend and restore the timer and the message
 * subscriptions together.
 */
using System;
using System.Collections.Generic;

using System.Timers;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Messages.Monetate;
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels;
using TelmeZo.Helpers;
using TelmeZo.Extensions;

namespace TelmeZo.ViewModels.CountdownTimer
{
    public class CountdownTimerViewModel : BaseViewModel
    {
        /// <summary>
        /// Tick period in milliseconds, so the text is refreshed once a second.
        /// </summary>
        const int UPDATE_TIMER_INTERVAL = 1000;

        public Action PresentView { get; set; }
        public Action DismissView { get; set; }
        public Action UpdateView { get; set; }

        public string ItemNumber { get; set; }

        System.Timers.Timer systemTimer;
        DateTime endTime = DateTime.Now;

        TinyMessageSubscriptionToken timerEndMessageSubscriptionToken;
        TinyMessageSubscriptionToken requestTimerMessageSubscriptionToken;

        public CountdownTimerViewModel() : base()
        {
            systemTimer = null;
            SubscribeToListeners();
        }

        /// <summary>
        /// Drops any hub subscriptions still held and releases the timer; both steps do nothing if
        /// already cleared.
        /// </summary>
        ~CountdownTimerViewModel()
        {
            UnsubscribeToListeners();
            StopSystemTimer();
        }

        /// <summary>
        /// Becomes true with the first accepted end time and false once expiry or a rejected value
        /// nulls the timer; pausing keeps it true.
        /// </summary>
        public bool ShouldShow => systemTimer != null ;

        public string TimeRemainingString
        {
            get
            {
                // Empty while paused or stopped. Otherwise it uses the hour, minute and second
                // components of the remaining TimeSpan, so 1 h 5 min 7 s left reads "1 hrs 5 mins
                // 7 secs".
                if (systemTimer != null && systemTimer.Enabled == true)
                {
                    var time = endTime - DateTime.Now;
                    return time.Hours.ToString() + " hrs " + time.Minutes.ToString() + " mins " + time.Seconds.ToString() + " secs";
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Item numbers are compared after AddDashesInItemCode, so a repeated request for the same
        /// product sends no second banner request. The GetBannerContent task is not awaited.
        /// </summary>
        public void RequestCountdownTimer(string itemNumber)
        {
            if (ItemNumber != itemNumber.AddDashesInItemCode())
            {
                ItemNumber = itemNumber.AddDashesInItemCode();
                IoCContainer.Current.Resolve<IMonetateService>().GetBannerContent(MonetatePageType.productPage, new List<string> { ItemNumber }).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns true for any parsed end time when the CountDownTimers feature is on, even one
        /// already past. In that case Update stops the timer and calls DismissView, so ShouldShow
        /// is false and PresentView and the analytics event are skipped. A rejected value stops any
        /// running countdown and dismisses the view.
        /// </summary>
        public bool SetEndTime(string endtime)
        {
            DateTime endTimeValue;
            if (IoCContainer.Current.Resolve<IClientSession>().FeatureEnabled("CountDownTimers") && DateTime.TryParse(endtime, out endTimeValue))
            {
                endTime = endTimeValue;
                // The timer must exist before Update runs, because Update does nothing when the
                // timer is null.
                StartSystemTimer();
                Update();

                if (ShouldShow)
                {
                    PresentView?.Invoke();
                    SendCountDownTimersViewedToGA(ItemNumber);
                }

                return true;
            }
            else
            {
                StopSystemTimer();
                DismissView?.Invoke();
                return false;
            }
        }

        public void Pause()
        {
            PauseSystemTimer();
            UnsubscribeToListeners();
        }

        /// <summary>
        /// Update runs last because the end time may have passed while paused; if so, it dismisses
        /// the view at once.
        /// </summary>
        public void Resume()
        {
            ResumeSystemTimer();
            SubscribeToListeners();
            Update();
        }

        /// <summary>
        /// Returns false with no timer, or when the end time has passed, in which case it releases
        /// the timer and calls DismissView. This also runs from the Elapsed handler, which
        /// System.Timers.Timer raises on a thread-pool thread, so the view actions can be called
        /// off the UI thread.
        /// </summary>
        public bool Update()
        {
            if (systemTimer != null)
            {
                var now = DateTime.Now;

                var deltaTime = endTime - now;
                if (deltaTime.TotalSeconds < 0)
                {
                    StopSystemTimer();
                    DismissView?.Invoke();
                    return false;
                }
                else
                {
                    UpdateView?.Invoke();
                    return true;
                }
            }

            return false;
        }

        public void TermsAndConditionsLinkClicked(string section)
        {
            SendCountDownTimersTermsAndConditionsViewedToGA(ItemNumber);
            MessageHub.Current.PublishAsync(new HelpMessage(section));
        }

        /// <summary>
        /// Each token is created only while null, so calls from both the constructor and Resume
        /// never subscribe twice.
        /// </summary>
        public void SubscribeToListeners()
        {
            if (timerEndMessageSubscriptionToken == null)
            {
                timerEndMessageSubscriptionToken = MessageHub.Current.Subscribe<CountdownTimerEndTimeMessage>(CountdownTimerEndTimeMessageReceived);
            }
            if (requestTimerMessageSubscriptionToken == null)
            {
                requestTimerMessageSubscriptionToken = MessageHub.Current.Subscribe<RequestCountdownTimer>(RequestCountdownTimerMessageReceived);
            }
        }

        public void UnsubscribeToListeners()
        {
            if (timerEndMessageSubscriptionToken != null)
            {
                MessageHub.Current.Unsubscribe<CountdownTimerEndTimeMessage>(timerEndMessageSubscriptionToken);
                timerEndMessageSubscriptionToken = null;
            }
            if (requestTimerMessageSubscriptionToken != null)
            {
                MessageHub.Current.Unsubscribe<RequestCountdownTimer>(requestTimerMessageSubscriptionToken);
                requestTimerMessageSubscriptionToken = null;
            }
        }

        void CountdownTimerEndTimeMessageReceived(CountdownTimerEndTimeMessage message)
        {
            SetEndTime(message.CountdownEndTime);
        }

        void RequestCountdownTimerMessageReceived(RequestCountdownTimer message)
        {
            RequestCountdownTimer(message.ProductItemNumber);
        }

        /// <summary>
        /// Nulling the field makes ShouldShow false and lets StartSystemTimer build a new timer
        /// later.
        /// </summary>
        void StopSystemTimer()
        {
            if (systemTimer != null)
            {
                systemTimer.Close();
                systemTimer.Elapsed -= SystemTimer_Elapsed;
                systemTimer.Dispose();
                systemTimer = null;
            }
        }

        /// <summary>
        /// An existing timer is reused and restarted, so a later end time simply replaces the old
        /// one. AutoReset keeps it ticking every interval.
        /// </summary>
        void StartSystemTimer()
        {
            if (systemTimer == null)
            {
                systemTimer = new System.Timers.Timer(UPDATE_TIMER_INTERVAL);
                systemTimer.Elapsed += SystemTimer_Elapsed;
                systemTimer.AutoReset = true;
            }
            systemTimer.Start();
        }

        void ResumeSystemTimer()
        {
            if (systemTimer?.Enabled == false)
            {
                systemTimer.Start();
            }
        }

        void PauseSystemTimer()
        {
            systemTimer?.Stop();
        }

        void SystemTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Update();
        }

        void SendCountDownTimersViewedToGA(string itemNumber)
        {
            Analytics.TrackEvent("Countdown Timers", "Timer Viewed", itemNumber ?? "Not Supplied");
        }

        void SendCountDownTimersTermsAndConditionsViewedToGA(string itemNumber)
        {
            Analytics.TrackEvent("Countdown Timers", "Terms and Conditions Viewed", itemNumber ?? "Not Supplied");
        }
    }
}
