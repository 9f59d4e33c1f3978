
/*
 * Reports screen reader state; the get-only property is never set, so it is always false.
 */
namespace NorviVio.Platform.Services
{
    public class AccessibilityService : IAccessibilityService
    {
        public AccessibilityService()
        {
        }
        public bool IsScreenReaderEnabled { get; }
    }
}
