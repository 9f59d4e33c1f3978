/*
 * Supplies a fixed set of Android Typeface weights and italic variants, each through its own
 * parameterless method, so no font name is passed.
 */
namespace TotalPlatformCommon.Android.Providers
{
    public interface ITypefaceProvider
    {
        public global::Android.Graphics.Typeface MediumTypeface();
        public global::Android.Graphics.Typeface RegularTypeface();
        public global::Android.Graphics.Typeface LightTypeface();
        public global::Android.Graphics.Typeface BoldTypeface();
        public global::Android.Graphics.Typeface ThinTypeface();
        public global::Android.Graphics.Typeface ThinItalicTypeface();
        public global::Android.Graphics.Typeface LightItalicTypeface();
    }
}
