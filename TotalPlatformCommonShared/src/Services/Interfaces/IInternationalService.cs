namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Whether the session shops outside the home country.
    /// </summary>
    public interface IInternationalService
    {
        bool IsInternational { get; }
    }
}
