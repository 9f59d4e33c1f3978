/*
 * Actions a bag or save-for-later notification can report. Near-identical names such as
 * RemovedFromSaveForLater and RemovedFromSavedForLater are separate values, so they never compare
 * equal.
 */
using TelmeZo.Models;

namespace TelmeZo.Enumerations
{
    public enum NotificationMessageAction
    {
        RemovedFromBag,
        AddedToBag,
        RemovedFromSaveForLater,
        AddToSaveForLater,
        Error,
        Added,
        MoveToBag,
        Remove,
        Removed,
        RemovedFromSavedForLater,
        SaveForLater,
        SavedForLater
    }
}
