namespace TotalPlatformCommon.Shared.Helpers
{
    /// <summary>
    /// Puts a word such as "Now" in front of a label.
    /// </summary>
    public static class PrefixHelper
    {
        /// <summary>
        /// An empty prefix leaves the label as it is.
        /// </summary>
        public static string AddToStartOfLabel(string prefix, string label)
        {
            return string.IsNullOrEmpty(prefix) ? label : $"{prefix} {label}";
        }
    }
}
