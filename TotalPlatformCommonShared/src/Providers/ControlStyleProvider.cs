using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Hands out the named control styles the app gives it.
    /// </summary>
    public class ControlStyleProvider : IControlStyleProvider
    {
        private readonly Dictionary<string, object> styles;

        public ControlStyleProvider(IDictionary<string, object> styles)
        {
            this.styles = new Dictionary<string, object>(styles);
        }

        /// <summary>
        /// Null for an unknown id or for a style that is not a T; a ButtonControlStyle is also
        /// handed out as a LabelControlStyle or a ViewControlStyle.
        /// </summary>
        public T GetStyle<T>(string styleId) where T : class
        {
            return styleId != null && styles.TryGetValue(styleId, out var style) ? style as T : null;
        }
    }
}
