
namespace NorviVio.Platform.Services
{
    /// <summary>
    /// Tells whether the device's screen reader is on.
    /// </summary>
    public interface IAccessibilityService
    {
        bool IsScreenReaderEnabled { get; }
    }
}
