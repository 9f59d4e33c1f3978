/*
 * An adapter for a string spinner that colors every drop-down row with the theme's legacy primary
 * text color. It keeps a private disabled-positions list but never adds to it, so IsEnabled
 * returns true for every position. Count is not overridden, so every string in the list is shown.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;

namespace NorviVio.Adapters.Common
{
    public class SpinnerAdapter : ArrayAdapter<string>
    {

        List<int> disabledSizesList = new List<int>();
        public SpinnerAdapter(Context context, int textViewResourceId, IList<string> objects)
            : base(context, textViewResourceId, objects)
        { }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetDropDownView(position, convertView, parent);

            TextView text = view.FindViewById<TextView>(Android.Resource.Id.Text1);

            // The color list is resolved again from the context on each GetDropDownView call.
            ColorStateList legacyTextColorStateList = ContextCompat.GetColorStateList(Context, Resource.Color.theme_default_primary_text_legacy);
            text.SetTextColor(legacyTextColorStateList);

            return view;
        }

        public override bool IsEnabled(int position)
        {
            return !disabledSizesList.Contains(position);
        }
    }
}
