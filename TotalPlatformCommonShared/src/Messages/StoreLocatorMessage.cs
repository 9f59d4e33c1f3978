using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to show the store locator, optionally at a branch.
    /// </summary>
    public class StoreLocatorMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public StoreLocatorMessage(string branchId)
        {
            BranchId = branchId;
        }

        public string BranchId { get; }
    }
}
