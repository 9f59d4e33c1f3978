using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Chat.CustomViews
{
    /// <summary>
    /// The banner shown while a chat is minimised: it says the chat is still open and how many
    /// messages are unread, and a tap reopens the chat. Gone while no chat is minimised.
    /// </summary>
    public class MinimisedNotificationView : LinearLayout, Chat.Interfaces.INotificationView
    {
        private const string ChatInProgressText = "Chat in progress";

        private TextView titleTextView;
        private TextView unreadCountTextView;

        /// <summary>
        /// Run when the banner is tapped.
        /// </summary>
        public Action startChatAction;

        protected MinimisedNotificationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MinimisedNotificationView(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
            SetGravity(GravityFlags.CenterVertical);

            titleTextView = new TextView(context) { Text = ChatInProgressText };
            AddView(titleTextView, new LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1f));

            unreadCountTextView = new TextView(context);
            AddView(unreadCountTextView, new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent));

            Click += (sender, e) => startChatAction?.Invoke();

            CheckMinimiseVisual();
        }

        /// <summary>
        /// Shows the banner, with the unread count, only while the chat is minimised.
        /// </summary>
        public void CheckMinimiseVisual()
        {
            var unreadMessages = ChatDataContext.UnreadMessages;
            unreadCountTextView.Text = unreadMessages > 0 ? unreadMessages.ToString() : string.Empty;
            unreadCountTextView.Visibility = unreadMessages > 0 ? ViewStates.Visible : ViewStates.Gone;
            Visibility = ChatDataContext.IsMinimised ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// The chat marks messages read as it opens; the unread count follows.
        /// </summary>
        public void UpdateNotificationBadge(object sender, EventArgs args)
        {
            CheckMinimiseVisual();
        }

        /// <summary>
        /// The chat has closed: no chat is left to reopen.
        /// </summary>
        public void Hide()
        {
            Visibility = ViewStates.Gone;
        }
    }
}
