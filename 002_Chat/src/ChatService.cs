/*
 * Configures chat settings in ChatDataContext and hands a new ChatFragment to a host-supplied
 * callback. StartChat stores the offline message and hub URL, then Start records the device
 * platform and invokes the host. A minimized notification view can be placed inside a
 * caller-supplied LinearLayout. That view is built from the static context field, so context
 * should be assigned first. Generic arguments of an unexpected type are silently ignored.
 */
using Android.Content;
using AndroidX.Fragment.App;
using Chat.Fragments;
using System;
using static Android.Content.ClipData;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Java.Util;
using Chat.Interfaces;
using static Chat.ChatApiServices;
using Chat.CustomViews;
using Android.Views;
using static Android.Icu.Text.CaseMap;
using Xamarin.Essentials;
using Android.Animation;

namespace Chat
{
    public static class ChatService
    {
        static LinearLayout minimisedView;
        public static Context context;
        public static ChatFragment CurrentChatFragment { get; set; }
        static object MinimizedNotificationViewContainer;
        public static MinimisedNotificationView NotificationviewContainer { get; set; }
        public static INotificationView MinimisedChatWindowView;
        /// <summary>
        /// Only an Action&lt;Fragment&gt; host receives a fragment. Any other renderHost only
        /// records the platform.
        /// </summary>
        static void Start<T>(T renderHost)
        {
            ChatDataContext.MobileAppDeviceType = DeviceInfo.Platform.ToString();

            if (renderHost is Action<Fragment> Host)
            {
                Host.Invoke(new ChatFragment());
            }
        }

        /// <summary>
        /// Each call with a LinearLayout adds another view and handler, and replaces the stored
        /// references.
        /// </summary>
        static void SetMinimizednotificationView<T>(T minimizedViewContainer, Action tapCallback)
        {

            if (minimizedViewContainer is LinearLayout container)
            {
                minimisedView = container;

                NotificationviewContainer = new MinimisedNotificationView(context);
                NotificationviewContainer.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                // Tapping the view raises startChatAction, which runs tapCallback.
                NotificationviewContainer.startChatAction += tapCallback;
                minimisedView.AddView(NotificationviewContainer);
                MinimisedChatWindowView = NotificationviewContainer;
            }

        }
        public static void StartChat<T>(T renderHost, string hubConnectionUrl, string offlineMessage)
        {
            // A null or empty offlineMessage falls back to the built-in text.
            ChatDataContext.OfflineMessage = string.IsNullOrEmpty(offlineMessage) ? "Sorry Chat is currently unavailable, please try again later or alternatively call us on 0000 000 0000." : offlineMessage;
            ChatDataContext.HubConnectionUrl = hubConnectionUrl;
            // Settings are stored first, so they are already set when the host receives the
            // fragment.
            Start<T>(renderHost);
        }

        public static void SetMinimizedNotificationView<T>(T minimizedViewContainer, Action tapCallback)
        {
            SetMinimizednotificationView<T>(minimizedViewContainer, tapCallback);
        }
    }
}
