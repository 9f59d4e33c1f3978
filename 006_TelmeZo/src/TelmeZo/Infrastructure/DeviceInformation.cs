/*
 * Captures a snapshot of the device: model, SDK level, network address, UTC offset, and the tablet
 * and high-resolution flags. Create fills these in, including the flags. Screen details are built
 * lazily on first read, using the current activity's display at that moment.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;

using TelmeZo.Infrastructure;
using Android.Util;
using System.Collections.Generic;
using Android.Net;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android;

namespace TelmeZo.Infrastructure
{
    public class DeviceInformation
    {
        private ScreenInformation _screen;
        private List<DisplayMetricsDensity> lowResScreens = new List<DisplayMetricsDensity>
        {
            DisplayMetricsDensity.Low // 120
        };

        public string DeviceModel => Build.Model;
        public string DeviceOSName => "Android";
        /// <summary>
        /// Reports the SDK API level rather than the release name. For example, level 29 gives
        /// "29.0".
        /// </summary>
        public string DeviceOSVersion => (int)Build.VERSION.SdkInt + ".0";

        public NetworkInformation Network { get; set; }

        public DeviceLocation Location { get; set; }

        public string TimeZone { get; set; }

        public ScreenInformation Screen
        {
            // Created on first access and cached, so later display changes are not reflected.
            get { return _screen ?? (_screen = ScreenInformation.Create()); }
        }
        public string DeviceName { get; set; }
        public bool IsHighRes { get; set; }
        public bool IsTabletDevice { get; set; }

        /// <summary>
        /// Any failure, such as having no current activity, is swallowed, and both flags then keep
        /// their default of false.
        /// </summary>
        private void SetIsTabletDevice()
        {
            try
            {
                var display = CrossCurrentActivity.Current.Activity.WindowManager.DefaultDisplay;

                var realSize = new Point();
                display.GetRealSize(realSize); ;

                var metrics = new DisplayMetrics();
                display.GetRealMetrics(metrics);

                //Size in inches
                float widthInInches = metrics.WidthPixels / metrics.Xdpi;
                float heightInInches = metrics.HeightPixels / metrics.Ydpi;
               
                // The diagonal in inches uses the real (full) display size. For example, 720x1280
                // at 320 dpi gives 2.25 by 4.0 inches, a diagonal of about 4.59, which counts as a
                // phone.
                double sizeInInches = Java.Lang.Math.Sqrt(Java.Lang.Math.Pow(widthInInches, 2) + Java.Lang.Math.Pow(heightInInches, 2));

                IsTabletDevice = sizeInInches > 6;
                IsHighRes = true;
                // Tablets always count as high-res. Phones count as high-res unless their density
                // bucket is in lowResScreens.
                if (!IsTabletDevice)
                {
                    IsHighRes = !lowResScreens.Contains(metrics.DensityDpi);
                }
            }
            catch (Exception)
            {
            }
        }

        public static DeviceInformation Create()
        {
            // TimeZone holds the current UTC offset as a TimeSpan string, such as "01:00:00" or
            // "-05:00:00", not a zone name.
            var deviceInfo =  new DeviceInformation
            {
                Network = new NetworkInformation(),
                Location = null,
                TimeZone = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).ToString()
            };
            deviceInfo.SetIsTabletDevice();
            return deviceInfo;
        }
    }
}
