namespace TotalPlatformCommon.Shared.Enumerations
{
    /// <summary>
    /// Where the logo sits in the app header.
    /// </summary>
    public enum AppHeaderLogoAlignment
    {
        Left,
        Centred
    }
}
