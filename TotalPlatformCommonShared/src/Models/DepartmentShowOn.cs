namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// Where a clearance department is shown.
    /// </summary>
    public class DepartmentShowOn
    {

    }
}
