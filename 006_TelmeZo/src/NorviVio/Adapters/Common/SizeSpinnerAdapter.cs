/*
 * An adapter for a string spinner that reports one fewer entry than its backing list, so the last
 * string never appears as a row. When a drop-down row is built and its text contains "sold out" in
 * any case, its position is recorded and its text turns red. IsEnabled then disables that
 * position. Every other row gets the theme's legacy primary text color.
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
    public class SizeSpinnerAdapter : ArrayAdapter<string>
    {
        /// <summary>
        /// Only GetDropDownView fills this list, so a sold-out position is disabled only after its
        /// row has been built once. Entries are never removed.
        /// </summary>
        List<int> disabledSizesList = new List<int>();

        public SizeSpinnerAdapter(Context context, int textViewResourceId, IList<string> objects)
        : base(context, textViewResourceId, objects)
        { }

        public override int Count
        {
            get
            {
                int count = base.Count;
                // For example, five strings give a count of four, while an empty list stays at
                // zero instead of going to -1.
                return count > 0 ? count - 1 : count;
            }
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetDropDownView(position, convertView, parent);

            TextView text = view.FindViewById<TextView>(Android.Resource.Id.Text1);
            if (text.Text.ToLower().Contains("sold out"))
            {
                if (!disabledSizesList.Contains(position))
                {
                    disabledSizesList.Add(position);
                }
                text.SetTextColor(Color.Red);
                return view;
            }

            // The color is reset here because convertView may be a recycled row that was painted
            // red.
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
