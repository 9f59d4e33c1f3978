using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// The app's layout values.
    /// </summary>
    public class ValueProvider : IValueProvider
    {
        /// <summary>
        /// How many size columns the sizing guide shows side by side.
        /// </summary>
        public int GetSizingGuideColumnCountPerPage()
        {
            return 4;
        }
    }
}
