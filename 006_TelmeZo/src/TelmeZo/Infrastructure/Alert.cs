/*
 * Shows an Android alert dialog on the current activity with an OK button and an optional Cancel
 * button, and reports which one was pressed through an optional callback.
 */
using AndroidX.AppCompat.App;
using Plugin.CurrentActivity;
using System;

namespace TelmeZo.Infrastructure
{
    public class Alert
    {
        public static void Show(string title, string message, bool showCancelButton = false, Action<bool> alertDismissedAction = null)
        {
            DisplayAlert(title, message, showCancelButton, alertDismissedAction);
        }

        private static void DisplayAlert(string title, string message, bool showCancelButton, Action<bool> alertDismissedAction)
        {
            // The dialog is built on whatever activity CrossCurrentActivity reports at call time,
            // so an activity must be available to host it.
            AlertDialog.Builder alert = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);

            alert.SetTitle(title)
                .SetMessage(message);

            // OK dismisses the dialog and passes true to the callback. If the sender is not an
            // AlertDialog, neither of these happens.
            alert.SetPositiveButton("OK", (sender, e) =>
            {
                var dialog = sender as AlertDialog;
                // if dialog is null, return
                if (dialog == null) return;
                dialog.Dismiss();
                if (alertDismissedAction != null)
                {
                    alertDismissedAction(true);
                }
            });

            // Add cancel button if set
            if (showCancelButton == true)
            {
                // Cancel passes false, so callers can tell a dismissal by Cancel from a
                // confirmation by OK.
                alert.SetNegativeButton("Cancel", (sender, e) =>
                {
                    var dialog = sender as AlertDialog;
                    // if dialog is null, return
                    if (dialog == null) return;
                    dialog.Dismiss();
                    if (alertDismissedAction != null)
                    {
                        alertDismissedAction(false);
                    }
                });
            }

            alert.Create().Show();
        }
    }
}
