/*
 * Times a sequence of steps. Start runs the stopwatch, and each LogTime call records, under
 * CurrentClass, the time since the previous call and the running total. The print methods count
 * the stored entries into LogCount.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace TelmeZo.Helpers
{
    public class StopwatchHelper
    {
        public Stopwatch Stopwatch;
        /// <summary>
        /// Holds the cumulative milliseconds at the last LogTime call, so the next reading reports
        /// only the interval since then.
        /// </summary>
        private long previousValue;
        private List<string> readings;

        private List<string> classes;
        private List<string> methods;
        private List<string> elapsedTimes;
        private List<string> cumulativeTimes;

        public string CurrentClass;
        public int LogCount;

        public StopwatchHelper()
        {
            Stopwatch = new Stopwatch();
            readings = new List<string>();

            classes = new List<string>();
            methods = new List<string>();
            elapsedTimes = new List<string>();
            cumulativeTimes = new List<string>();

            previousValue = 0;
            LogCount = 0;
        }

        public void Start()
        {
            Stopwatch.Start();
        }

        public void LogTime(string method)
        {
            // Example: calls at 120 ms and 450 ms record "Elapsed: 120 (Cumulative 120)" and then
            // "Elapsed: 330 (Cumulative 450)". Before Start is called, both values stay 0.
            readings.Add($"{CurrentClass} {method} Elapsed: {Stopwatch.ElapsedMilliseconds - previousValue} (Cumulative {Stopwatch.ElapsedMilliseconds})");

            classes.Add(CurrentClass);
            methods.Add(method);
            elapsedTimes.Add($"{Stopwatch.ElapsedMilliseconds - previousValue}");
            cumulativeTimes.Add($"{Stopwatch.ElapsedMilliseconds}");

            previousValue = Stopwatch.ElapsedMilliseconds;
        }

        public void PrintLog()
        {
            // Adds one to LogCount per stored reading and never resets it, so repeated calls keep
            // adding up.
            foreach (var reading in readings)
            {
                LogCount++;
            }
        }

        public void PrintSeparatedLog()
        {
            // Each of the four lists gets one entry per LogTime call, so this adds four times the
            // number of readings.
            foreach (var c in classes)
            {
                LogCount++;
            }
            foreach (var m in methods)
            {
                LogCount++;
            }
            foreach (var e in elapsedTimes)
            {
                LogCount++;
            }
            foreach (var c in cumulativeTimes)
            {
                LogCount++;
            }
        }
    }
}
