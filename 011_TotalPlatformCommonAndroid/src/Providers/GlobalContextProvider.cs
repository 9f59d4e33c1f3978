using Android.Content;

namespace TotalPlatformCommon.Android.Providers
{
    /// <summary>
    /// Global Context Provider.
    /// </summary>
    public class GlobalContextProvider : IGlobalContextProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:TotalPlatformCommon.Android.Providers.GlobalContextProvider"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public GlobalContextProvider(Context context)
        {
            // A null context is rejected here, so GlobalContext is never null.
            GlobalContext = context ?? throw new System.ArgumentNullException(nameof(context));
        }

        /// <summary>
        /// Gets the global context.
        /// </summary>
        /// <value>The global context.</value>
        public Context GlobalContext { get; }
    }
}
