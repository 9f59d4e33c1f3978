namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Formats prices; registered for the shared pages.
    /// </summary>
    public interface IPriceFormatProvider
    {

    }
}
