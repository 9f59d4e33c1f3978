/*
 * Static reporting entry points that are enabled only when BuildConfiguration.InsightsApiKey is
 * non-blank; each method checks IsEnabled first and returns when it is false.
 */
using Android.Content;
using TelmeZo.Configuration;
using System;
using System.Collections.Generic;

namespace TelmeZo.Infrastructure
{
    public static class HockeyAppNotifier
    {
        /// <summary>
        /// A null, empty or whitespace-only key counts as disabled.
        /// </summary>
        public static bool IsEnabled => !string.IsNullOrWhiteSpace(BuildConfiguration.InsightsApiKey);

        public static void Identify(string id, Dictionary<string, string> meta) 
        {
            if (!IsEnabled)
                return;
        }

        public static void Report(Exception e)
        {
            if (!IsEnabled)
                return;
        }

        public static void Track(string pageId, Dictionary<string, string> meta)
        {
            if (!IsEnabled)
                return;
        }
    }
}
