/*
 * Base for start-screen activities that ties the activity lifecycle to content-version polling and
 * restarts the app when content churn is reported. OnCreate registers a download-complete
 * receiver. OnStart runs the subclass's intent handling, gives a constructed HTTP handler the
 * shared cookie container, subscribes to churn messages and starts the version timers. OnPause
 * stops the timers and OnStop ends the subscription. A churn message leads to
 * ForceRestartApplication.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Lang;
using NorviVio.Platform.Infrastructure;
using TelmeZo.Infrastructure;
using TelmeZo.Infrastructure.Interfaces;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Shared;
using Xamarin.Android.Net;
using TelmeZo.Services;
using TinyMessenger;
using TotalPlatformCommon.Shared.Messages;

namespace NorviVio.Activities.Start
{
    [Activity]
    public abstract class StartBaseActivity<T> : BaseActivity<T>, Thread.IUncaughtExceptionHandler
        where T : AppViewModelBase
    {
        protected TinyMessageSubscriptionToken ContentChurnDetectedMessageToken;
        /// <summary>
        /// Created on the first OnStart and reused afterwards, so OnPause stops the same instance
        /// that OnStart started.
        /// </summary>
        protected CatalogueContentVersionTimers ContentVersionTimers;

        protected abstract void HandleIntentAction();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The receiver gets this activity as ParentActivity so it can call back into it when a
            // download finishes.
            var dlc = new AppBroadcastReceiver
            {
                ParentActivity = this
            };

            RegisterReceiver(dlc, new IntentFilter("android.intent.action.DOWNLOAD_COMPLETE"));
        }


        protected override void OnStart()
        {
            base.OnStart();
            HandleIntentAction();

            AndroidClientHandler handler = IoCContainer.Current.Construct<AndroidClientHandler>();
            handler.CookieContainer = BaseServiceCookieHelper.GlobalCookies;
            ContentChurnDetectedMessageToken = MessageHub.Current.Subscribe<ContentChurnDetectedMessage>(ContentChurnDetectedMessageReceived);
            // If the config, the setting or its parse is missing or invalid, the duration falls
            // back to 1*60*1000 = 60000.
            if (!double.TryParse(ClientSession.Current.ContentConfig?.RepeatContentVersionCallIn, out var contentVersionTimerDuration))
            {
                contentVersionTimerDuration = 1 * 60 * 1000;
            }

            if (ContentVersionTimers == null)
            {
                ContentVersionTimers = new CatalogueContentVersionTimers(IoCContainer.Current.Resolve<ISchedulerTimer>());
            }
            // A NullReferenceException from starting the timers is swallowed, so OnStart still
            // completes.
            try
            {
                ContentVersionTimers.StartContentVersionUpdateTimers(contentVersionTimerDuration);
            }
            catch (NullReferenceException ex)
            {
            }

        }

        protected override void OnPause()
        {
            try
            {
                ContentVersionTimers?.StopContentVersionUpdateTimers();
            }
            catch (NullReferenceException ex)
            {
            }
            base.OnPause();
        }

        protected void ContentChurnDetectedMessageReceived(ContentChurnDetectedMessage message)
        {
            ForceRestartApplication();
        }

        protected virtual void ClearCache()
        {
        }

        protected override void OnStop()
        {
            // Disposing the token unsubscribes, and clearing it lets the next OnStart make one new
            // subscription instead of stacking handlers.
            ContentChurnDetectedMessageToken?.Dispose();
            ContentChurnDetectedMessageToken = null;
            base.OnStop();
        }

        /// <summary>
        /// Permission results are forwarded to the Permissions plugin so its pending requests can
        /// complete.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            global::Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// Deletion is depth-first and stops at the first failed child, so a directory is removed
        /// only after all of its contents are gone.
        /// </summary>
        public bool DeleteDir(Java.IO.File dir)
        {
            if (dir is Java.IO.File && dir.IsDirectory)
            {
                string[] children = dir.List();
                for (int i = 0; i < children.Length; i++)
                {
                    bool success = DeleteDir(new Java.IO.File(dir, children[i]));
                    if (!success)
                    {
                        return false;
                    }
                }
                return dir.Delete();
            }
            else if (dir is Java.IO.File && dir.IsFile)
            {
                return dir.Delete();
            }
            else
            {
                // For a path that is neither a directory nor a file, only a name ending in ".db"
                // is deleted. For example, "cache.db" gives "db". A name with no dot yields the
                // whole name, because LastIndexOf returns -1 and adding 1 gives 0.
                var extension = dir.Name.Substring(dir.Name.LastIndexOf('.') + 1);
                if (extension == "db")
                {
                    return dir.Delete();
                }
                else
                {
                    return false;
                }
            }
        }

        public void UncaughtException(Thread thread, Throwable ex)
        {

        }

        public void ForceRestartApplication()
        {//will add "refreshCache" of Boolean value in bundle for the restarted activity.
            Bundle refreshCacheFlag = new Bundle();
            refreshCacheFlag.PutBoolean("refreshCache", true);

            var packageName = BaseContext.PackageManager.GetLaunchIntentForPackage(BaseContext.PackageName);

            packageName.AddFlags(ActivityFlags.ClearTop);
            packageName.PutExtras(refreshCacheFlag);
            // CancelCurrent replaces any earlier pending intent with request code 0, so only one
            // restart stays scheduled.
            var pending = PendingIntent.GetActivity(this, 0, packageName, PendingIntentFlags.CancelCurrent);
            var mgr = (AlarmManager)GetSystemService(AlarmService);
            // The alarm fires 1000 ms later by wall-clock time. The process then exits with status
            // 1, and the launch activity starts again in a new process with ClearTop applied.
            mgr.Set(AlarmType.Rtc, JavaSystem.CurrentTimeMillis() + 1000, pending);
            JavaSystem.Exit(1);
        }
    }
}
