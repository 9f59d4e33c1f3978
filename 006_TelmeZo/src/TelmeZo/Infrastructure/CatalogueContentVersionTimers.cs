/*
 * Refreshes the content configuration on a repeating scheduler timer. Each tick asks the client
 * session to update the content config. When that succeeds, the tick reads the repeat interval
 * from the new config and restarts the timer only if the interval has changed, so the server can
 * change the polling rate.
 */
using TelmeZo.Models;
using System;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Services;
using TelmeZo.Infrastructure.Interfaces;

namespace TelmeZo.Infrastructure
{
    public class CatalogueContentVersionTimers
    {
        ISchedulerTimer schedulerTimer = null;

        public CatalogueContentVersionTimers(ISchedulerTimer scheduler)
        {
            schedulerTimer = scheduler;
            // Subscribed once, for the lifetime of this object; the handler is async void, so any
            // exception it lets escape is not returned to the timer.
            schedulerTimer.SchedulerElapsed += Timer_SchedulerElapsed;
        }

        public void StartContentVersionUpdateTimers(double interval)
        {
            schedulerTimer.Start(interval);
        }

        public void StopContentVersionUpdateTimers()
        {
            schedulerTimer.Stop();
        }

        private async void Timer_SchedulerElapsed(object sender, SchedulerEventArgs e)
        {
            var clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            // The task is created here and stays in a variable so that its status can be inspected
            // after the safe await.
            var UpdateTask = clientSession.UpdateContentConfig(request: string.Empty, false);
            // RunSafe swallows failures, so the task's own state is checked welvalin.
            await TaskRunner.RunSafe(UpdateTask);
            if (UpdateTask.IsCompleted && UpdateTask.IsFaulted != true)
            {
                //let interval be 5 minutes in case content config has invalid/wrong value
                double interval;
                // The interval uses the same unit as the fallback, milliseconds. A missing config
                // or a non-numeric value such as "abc" gives 300000, which is 5 minutes.
                if (!double.TryParse(clientSession.ContentConfig?.RepeatContentVersionCallIn, out interval))
                    interval = TimeSpan.FromMinutes(5).TotalMilliseconds;
                //update timer interval from received content config, if needed
                if (interval != schedulerTimer?.Interval)
                    StartContentVersionUpdateTimers(interval);
            }
        }
    }
}
