namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// The result of the last remote configuration fetch.
    /// </summary>
    public enum FirebaseRemoteConfigFetchStatus
    {
        Unknown,
        NoFetchYet,
        Success,
        Throttled,
        Failure
    }
}
