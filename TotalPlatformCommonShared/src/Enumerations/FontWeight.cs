namespace TotalPlatformCommon.Shared.Enumerations
{
    /// <summary>
    /// Font weights a font provider supplies.
    /// </summary>
    public enum FontWeight
    {
        Thin,
        ExtraLight,
        Light,
        SemiLight,
        Regular,
        Medium,
        Semibold
    }
}
