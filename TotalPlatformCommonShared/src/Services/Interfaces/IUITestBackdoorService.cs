namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Hooks UI tests use to set the app up.
    /// </summary>
    public interface IUITestBackdoorService
    {

    }
}
