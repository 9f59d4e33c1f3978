/*
 * Wraps a System.Timers.Timer that raises SchedulerElapsed over and over at an interval given in
 * milliseconds, and passes each Elapsed signal time on through SchedulerEventArgs. Start first
 * takes down any current timer and then builds a new one, so a restart leaves only one timer
 * firing. Stop takes down the timer without making a new one.
 */
using System;
using System.Timers;


namespace TelmeZo.Infrastructure
{
    public class SchedulerEventArgs : EventArgs
    {
        public DateTime SignalTime { get; set; }
    }

    public class SchedulerTimer : Interfaces.ISchedulerTimer
    {
        private System.Timers.Timer timer = new Timer();
        public double Interval => timer.Interval;

        public event EventHandler<SchedulerEventArgs> SchedulerElapsed;

        public void Start(double interval)
        {
            if (timer != null)
            { 
                StopTimer();
            }
            if (timer == null)
            {
                timer = new Timer(interval);
            }
            timer.Start();

            timer.AutoReset = true;
            timer.Elapsed += Timer_Elapsed;
        }

        public void Stop()
        {
            if (timer != null)
            {
                StopTimer();
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so SchedulerElapsed handlers run there too,
            // not on the UI thread.
            SchedulerElapsed?.Invoke(this, new SchedulerEventArgs { SignalTime = e.SignalTime });
        }

        private void StopTimer()
        {
            timer.Elapsed -= Timer_Elapsed;
            timer.Stop();
            timer.Dispose();
            timer = null;
        }
    }
}
