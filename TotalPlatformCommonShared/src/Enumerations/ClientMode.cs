namespace TotalPlatformCommon.Shared.Enumerations
{
    /// <summary>
    /// Whether the app runs against the normal or the backup back end.
    /// </summary>
    public enum ClientMode
    {
        Normal,
        Backup
    }
}
