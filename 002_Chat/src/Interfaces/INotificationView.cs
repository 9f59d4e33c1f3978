/*
 * Contract for a view that shows a notification badge and can be hidden.
 */
using System;

namespace Chat.Interfaces
{
    public interface INotificationView
    {
        void UpdateNotificationBadge(object sender, EventArgs args);
        void Hide();
    }
}
