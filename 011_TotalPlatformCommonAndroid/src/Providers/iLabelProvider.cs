/*
 * Styles a TextView, or a subclass of it, as a heading, title or info label.
 */
namespace TotalPlatformCommon.Android.Providers
{
    public interface ILabelProvider<T> where T : global::Android.Widget.TextView
    {
        public void StyleAsHeadingLabel(T label);
        public void StyleAsTitleLabel(T label);
        public void StyleAsInfoLabel(T label);

    }
}
