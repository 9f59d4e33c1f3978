/*
 * A RecyclerView adapter that shows a list of departments as a navigation bar and tracks one
 * selected and one highlighted department. Each row's view holder reports clicks back through
 * NavigationViewHolder_OnClick, which sets SelectedDepartment. That setter refreshes only the
 * affected rows, raises SelectedDepartmentChanged and then sends an analytics event.
 * OnBindViewHolder reads both states to draw each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using NorviVio.Adapters.Common;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Object = Java.Lang.Object;

namespace NorviVio
{
    public class NavigationBarAdapter : RecyclerView.Adapter
    {
        private IAnalyticsService _analytics;

        public event SelectedDepartmentChangedHandler SelectedDepartmentChanged;
        public delegate void SelectedDepartmentChangedHandler(TotalPlatformCommon.Shared.Models.Department selectedDepartment);

        NavigationBarViewHolder navigationViewHolder;

        public List<TotalPlatformCommon.Shared.Models.Department> Departments;
        private TotalPlatformCommon.Shared.Models.Department selectedDepartment;
        private TotalPlatformCommon.Shared.Models.Department highlightedDepartment;
        private float textPadding;

        /// <summary>
        /// Changing the highlight redraws every row, because the previously highlighted row is not
        /// tracked by index.
        /// </summary>
        public TotalPlatformCommon.Shared.Models.Department HighlightedDepartment
        {
            get { return highlightedDepartment; }
            set
            {
                highlightedDepartment = value;
                this.NotifyDataSetChanged();
            }
        }

        public TotalPlatformCommon.Shared.Models.Department SelectedDepartment
        {
            get { return this.selectedDepartment; }
            set
            {
                // Both indexes are looked up before the field is replaced, so the old row can
                // still be found and refreshed; -1 means null or not in the list, and that row is
                // skipped.
                var previousSelectedDepartment = selectedDepartment != null ? this.Departments.IndexOf(selectedDepartment) : -1;
                var newSelectedDepartment = value != null ? this.Departments.IndexOf(value) : -1;
                this.selectedDepartment = value;
                if (previousSelectedDepartment != -1)
                {
                    this.NotifyItemChanged(previousSelectedDepartment);
                }
                if (newSelectedDepartment != -1)
                {
                    this.NotifyItemChanged(newSelectedDepartment);
                }
                // The event fires on every assignment, even when the same department or null is
                // set again.
                SelectedDepartmentChanged?.Invoke(selectedDepartment);
            }
        }

        public override int ItemCount
        {
            get { return Departments.Count; }
        }

        public NavigationBarAdapter(List<TotalPlatformCommon.Shared.Models.Department> departments, float textPadding)
        {
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            // Reverse works in place, so the caller's list is reordered too: for example, [A, B,
            // C] becomes [C, B, A] for right-to-left languages.
            if (ClientSession.Current.Country.SelectedLanguage.IsRightToLeft)
            {
                departments.Reverse();
            }
            this.Departments = departments;
            this.textPadding = textPadding;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.navigation_menu_item, parent, false);

            navigationViewHolder = new NavigationBarViewHolder(itemView, (int)textPadding, NavigationViewHolder_OnClick);
            return navigationViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as NavigationBarViewHolder;

            var department = this.Departments[position];

            var showHighlighted = false;

            if (highlightedDepartment != null)
            {
                // IndexOf returns the first match, so if a department appears twice, only its
                // first position is highlighted.
                if (Departments.IndexOf(this.HighlightedDepartment) == position)
                {
                    showHighlighted = true;
                }
            }

            viewHolder.Update(department, department == this.SelectedDepartment, showHighlighted);
            viewHolder.ItemView.Invalidate();
        }

        private void NavigationViewHolder_OnClick(bool isSelected, int position)
        {
            // A position of -1 is ignored, so the selection is left unchanged.
            if (position > -1)
            {
                // A click that deselects a row sets the selection to null, so the analytics event
                // below sends an empty category name.
                this.SelectedDepartment = isSelected ? this.Departments[position] : null;

                _analytics.SendEventToFirebase("header", "nav_cat_open", this.SelectedDepartment?.Name?.ToLower() ?? string.Empty);
            }


        }
    }
}
