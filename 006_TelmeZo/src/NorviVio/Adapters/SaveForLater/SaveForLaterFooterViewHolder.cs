/*
 * Footer of the saved-for-later list that picks one of two messages by whether the list has items.
 * With items it shows instructional text, left-aligned on a light grey background; with none it
 * shows the empty-list text, centered on white. The choice is made once in the constructor, and
 * later changes to HasItems do not restyle the footer.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;

namespace NorviVio.Adapters.SaveForLater
{
    public class SaveForLaterFooterViewHolder : RecyclerView.ViewHolder
    {
        public SaveForLaterFooterViewHolder(View itemView, bool hasItems) : base(itemView)
        {
            HasItems = hasItems;
            var cnlEmptyCartTextWrapper = itemView.FindViewById<LinearLayout>(Resource.Id.CNLEmptyCartTextWrapper);
            var cnlEmptyCartText = itemView.FindViewById<TextView>(Resource.Id.CNLEmptyCartText);
            cnlEmptyCartText.Translate();

            if (HasItems)
            {
                cnlEmptyCartText.Text =
                    itemView.Resources.GetString(Resource.String.saveforlaterlist_instructional_text);
                cnlEmptyCartText.Gravity = GravityFlags.Left;
                cnlEmptyCartTextWrapper.SetBackgroundColor(Color.ParseColor("#F7F7F7"));
            }
            else
            {
                cnlEmptyCartText.Text = itemView.Resources.GetString(Resource.String.saveforlaterlist_empty_list);
                cnlEmptyCartText.Gravity = GravityFlags.Center;
                cnlEmptyCartTextWrapper.SetBackgroundColor(Color.White);
            }
        }

        public bool HasItems;
    }
}
