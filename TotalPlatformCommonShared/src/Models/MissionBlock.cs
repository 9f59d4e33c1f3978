namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// A promoted block of a department landing page.
    /// </summary>
    public class MissionBlock
    {

    }
}
