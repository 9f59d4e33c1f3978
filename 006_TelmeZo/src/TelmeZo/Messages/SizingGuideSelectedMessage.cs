using TelmeZo.Enumerations;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Opens the sizing guide for an item; Visibility says which guide (new, legacy or new
    /// falling back to legacy).
    /// </summary>
    public class SizingGuideSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string ItemCode { get; private set; }
        public SizingGuideVisibility Visibility { get; private set; }
        public bool FromCustomSizeSelector { get; private set; }
        public Department TargetDept { get; set; }

        public SizingGuideSelectedMessage(string itemCode, SizingGuideVisibility visibility, bool fromCustomSizeSelector)
        {
            ItemCode = itemCode;
            Visibility = visibility;
            FromCustomSizeSelector = fromCustomSizeSelector;
        }
    }
}
