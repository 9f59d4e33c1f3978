namespace TotalPlatformCommon.Shared.Models.Interfaces
{
    /// <summary>
    /// The back end session: visitor and session ids and the bag that goes with them.
    /// </summary>
    public interface ISession
    {
        string SessionId { get; set; }

        string VisitorId { get; set; }

        bool BagUpdateInProgress { get; set; }

        SessionBag Bag { get; set; }
    }
}
