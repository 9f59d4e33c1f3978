/*
 * Renders one department tab of a navigation bar and reports taps to its owner. The constructor
 * finds the child views, applies horizontal text padding and wires a click that passes the toggled
 * selection state and the adapter position. Update must run on each bind: it stores the selection
 * the click handler inverts, and it sets the text, colours and background.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.Common
{
    public class NavigationBarViewHolder : RecyclerView.ViewHolder
    {
        private bool isSelected;
        private ConstraintLayout layout;
        private ImageView selectedIndicator;
        private TextView departmentName;

        public NavigationBarViewHolder(View itemView, int textPadding, Action<bool, int> onClick) : base(itemView)
        {
            layout = itemView.FindViewById<ConstraintLayout>(Resource.Id.containerLayout);
            departmentName = itemView.FindViewById<TextView>(Resource.Id.DepartmentName);
            departmentName.SetPadding(textPadding, 0, textPadding, 0);
            // Before the first Update, isSelected is false, so a tap reports true.
            itemView.Click += (s, e) => onClick(!isSelected, AdapterPosition);
        }

        public void Update(Department department, bool selected, bool highlighted)
        {
            // A cell that is highlighted but not selected is styled as active (white background),
            // yet isSelected stays false, so a tap still requests selection.
            bool active = selected || highlighted;
            isSelected = selected;

            Color textColor;

            if (!string.IsNullOrEmpty(department.TextColor))
                try
                {
                    textColor = Color.ParseColor(department.TextColor);
                }
                catch (Exception)
                {

                    textColor = GetTextColor(active);
                }
            else
                textColor = GetTextColor(active);


            departmentName.Text =
                department.GetDisplayNameForPrimaryNav().ToUpper();
            departmentName.SetTextColor(textColor);
            layout.OutlineProvider = null;
            layout.SetBackgroundColor(active ? Color.White : Color.Black);
        }

        private Color GetTextColor(bool isSelected)
        {
            return isSelected ? Color.Black : Color.White;
        }
    }
}
