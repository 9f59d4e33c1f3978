using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Highlights a department in the navigation; null clears the highlight.
    /// </summary>
    public class NavigationHighlightMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public Department HighlightedDepartment { get; private set; }

        public NavigationHighlightMessage(Department highlightedDepartment)
        {
            HighlightedDepartment = highlightedDepartment;
        }
    }
}
