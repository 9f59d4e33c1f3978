using Xamarin.Forms;

namespace TotalPlatformCommon.Shared
{
    /// <summary>
    /// Attached properties the shared styling adds to Xamarin.Forms elements.
    /// </summary>
    public static class TotalPlatform
    {
        /// <summary>
        /// The id of the named style a Xamarin.Forms element asks for.
        /// </summary>
        public static readonly BindableProperty StyleIdProperty = BindableProperty.CreateAttached("StyleId", typeof(string), typeof(TotalPlatform), null);

        public static string GetStyleId(BindableObject view)
        {
            return (string)view.GetValue(StyleIdProperty);
        }
    }
}
