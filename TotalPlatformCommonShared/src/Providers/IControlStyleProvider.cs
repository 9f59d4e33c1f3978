namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Hands out the app's named control styles.
    /// </summary>
    public interface IControlStyleProvider
    {
        /// <summary>
        /// The style registered under the id, or null.
        /// </summary>
        T GetStyle<T>(string styleId) where T : class;
    }
}
