/*
 * Binds a notification banner row in a RecyclerView. The constructor looks up the text and
 * close-button views once. SetUpNotificationCell fills the translated message, sets the close
 * button's state and stores a callback, and OnClick runs that stored callback when the close
 * button is tapped. The callback is replaced on each bind, so a recycled holder only ever fires
 * the action from its latest bind.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Extensions;
using System;

namespace NorviVio.Adapters.PersonalisedItem
{
    public class CustomItemBannerViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        public Boolean HasItems = false;

        public TextView NotificationTextView { get; set; }
        public ImageView CloseButton { get; set; }
        public Action CloseButtonPressed { get; set; }

        /// <summary>
        /// The close button is shown or hidden on each bind according to hasCloseButton.
        /// </summary>
        public void SetUpNotificationCell(string notificationMessage, bool hasCloseButton = false, Action CloseAction = null)
        {
            NotificationTextView.Text = notificationMessage.Translate();

            if (!hasCloseButton)
            {
                RemoveCloseButton();
            }
            else
            {
                CloseButton.Visibility = ViewStates.Visible;
            }

            // A null CloseAction clears the previous bind's action, so a later tap on the close
            // button does nothing.
            CloseButtonPressed = CloseAction;

            CloseButton.SetOnClickListener(this);
        }

        private void RemoveCloseButton()
        {
            CloseButton.Visibility = ViewStates.Gone;
        }

        public CustomItemBannerViewHolder(View itemView) : base(itemView)
        {
            NotificationTextView = itemView.FindViewById<TextView>(Resource.Id.notification_title);
            CloseButton = itemView.FindViewById<ImageView>(Resource.Id.close_button);
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.close_button:
                    CloseButtonPressed?.Invoke();
                    break;
            }
        }
    }
}
