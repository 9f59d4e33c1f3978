/*
 * A plain data holder for one option of a search filter. Every value, even Selected, Count and
 * Disabled, is text, so callers parse flags and numbers themselves.
 */
namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// One option of a search filter.
    /// </summary>
    public class FilterOption
    {
        public string Name { get; set; }
        public string Selected { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
        public string ApiUrl { get; set; }
        public string Description { get; set; }
        public string Disabled { get; set; }
        public string Url { get; set; }
    }
}
