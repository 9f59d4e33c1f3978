/*
 * Declares a timer with a read-only Interval, Start taking an interval, Stop, and an elapsed
 * event.
 */
using System;

namespace TelmeZo.Infrastructure.Interfaces
{
    public interface ISchedulerTimer
    {
        double Interval { get; }
        void Start(double interval);
        void Stop();
        event EventHandler<SchedulerEventArgs> SchedulerElapsed;
    }
}
