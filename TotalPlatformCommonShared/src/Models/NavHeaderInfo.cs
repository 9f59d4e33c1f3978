namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The "new in" link shown at the top of a department.
    /// </summary>
    public class NavHeaderInfo
    {
        public string NewInLink { get; set; }
        public string NewInTitle { get; set; }
        public bool HasNewIn { get; set; }
    }
}
