/*
 * Builds the text and heading for a bag-change notice at construction: the constructor stores the
 * position, item name and action, then derives NotificationBoxText, which also fills
 * NotificationActionlabel.
 */
using System.Runtime.CompilerServices;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TinyMessenger;
using TotalPlatformCommon.Shared.Enumerations;

namespace TelmeZo.Messages
{
  public class NotificationAlertBoxMessage : ITinyMessage
  {
    public object Sender { get; set; }
    public NotificationMessagePosition Position { get; set; }
    public string itemChanged { get; set; }
    public NotificationMessageAction NotificationAction { get; set; }
    public string NotificationActionlabel { get; set; }
    public string NotificationBoxText { get; set; }
    public NotificationAlertBoxMessage(NotificationMessagePosition position, string itemchanged, NotificationMessageAction passedAction)
    {
      Position = position;
      itemChanged = itemchanged;
      NotificationAction = passedAction;
      // Must run after the two assignments above, because the text is built from them; it is
      // computed once, so later changes to itemChanged or NotificationAction leave it unchanged
      // until ProductNotificationBoxText is called again.
      NotificationBoxText = ProductNotificationBoxText();
    }

    public string ProductNotificationBoxText()
    {
      // Each branch sets the label as a side effect and returns a sentence; phrases are translated
      // separately and joined with spaces, but the item name is not. With phrases untranslated,
      // Added for item Blue Shirt gives: Your item Blue Shirt has been moved to your shopping bag.
      // Any other action returns empty and leaves the label unset.
      switch (NotificationAction)
      {
        case NotificationMessageAction.Added:
          NotificationActionlabel = "ADDED TO BAG".Translate();
          return "Your item".Translate() + " " + itemChanged + " " + "has been moved to your shopping bag".Translate() + ".";
        case NotificationMessageAction.Removed:
          NotificationActionlabel =  "ITEM REMOVED".Translate();
          return "Your item".Translate() + " " + itemChanged + " " + "has been removed from your shopping bag".Translate() + ".";
        case NotificationMessageAction.SaveForLater:
          NotificationActionlabel = "SAVED FOR LATER".Translate();
          return "Your item".Translate() + " " + itemChanged + " " + "has been Saved for Later".Translate() + ".";
        case NotificationMessageAction.RemovedFromSavedForLater:
          NotificationActionlabel = "ITEM REMOVED".Translate();
          return "Your item".Translate() + " " + itemChanged + " " + "has been removed from Saved for Later".Translate() + ".";
        default:
          return string.Empty;
      }
    }
  }
}
