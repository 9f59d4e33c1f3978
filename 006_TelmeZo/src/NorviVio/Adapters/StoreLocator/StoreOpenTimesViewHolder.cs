/*
 * Holds the three text views of one opening-hours row, found once when the holder is made so an
 * adapter can fill them on every bind without searching the row again.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;

namespace NorviVio.Adapters.StoreLocator
{
    /// <summary>
    /// One day row of the opening hours list: day name, hours and the "today" marker.
    /// </summary>
    public class StoreOpenTimesViewHolder : RecyclerView.ViewHolder
    {
        public TextViewWithCustomFont DayNameTextView { get; private set; }
        public TextViewWithCustomFont HoursTextView { get; private set; }
        public TextViewWithCustomFont TodayTextView { get; private set; }

        public StoreOpenTimesViewHolder(View itemView) : base(itemView)
        {
            // A missing id in the row layout leaves the matching property null.
            DayNameTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.dayNameTextView);
            HoursTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.hoursTextView);
            TodayTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.todayTextView);
        }
    }
}
