/*
 * Singleton that writes to the Android log under one fixed tag. Debug carries the
 * Conditional("DEBUG") attribute, so calls to it are removed from builds without the DEBUG symbol,
 * argument evaluation included. Info and Error are always logged.
 */
using System;
using System.Diagnostics;
using Android.Util;

namespace TelmeZo.Infrastructure
{
    public class LoggingHelper
    {
        protected const string LoggingTag = "RetailApp";

        private static LoggingHelper _instance;

        protected void PlatformLogDebugMessage(string msg)
        {
            Log.Debug(LoggingTag, msg);
        }

        protected void PlatformLogInfoMessage(string msg)
        {
            Log.Info(LoggingTag, msg);
        }

        protected void PlatformLogErrorMessage(string msg)
        {
            Log.Error(LoggingTag, msg);
        }


        public static LoggingHelper Instance
        {
            get
            {
                // The instance is created lazily on first read, and there is no locking around
                // this check.
                if (_instance == null)
                {
                    _instance = new LoggingHelper();
                }
                return _instance;
            }
        }

        private LoggingHelper()
        {

        }

        [Conditional("DEBUG")]
        public void Debug(string msg)
        {
            PlatformLogDebugMessage(msg);
        }

        public void Info(string msg)
        {
            PlatformLogInfoMessage(msg);
        }

        public void Error(string msg)
        {
            PlatformLogErrorMessage(msg);
        }

        public void Error(string msg, System.Exception ex)
        {
            // The exception is formatted with its ToString output, so the log line includes its
            // type, message and stack trace.
            PlatformLogErrorMessage(string.Format("{0}: Exception: {1}", msg, ex));
        }
    }
}
