/*
 * Shows opening hours in a RecyclerView, one row per Day, with the day's name and an "open -
 * close" range. The row marked IsToday shows its Today label and uses a medium font for the hours
 * and label. Other rows keep the label invisible and use the regular font throughout.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Models;
using System.Collections.Generic;

namespace NorviVio.Adapters.StoreLocator
{
    public class StoreOpenTimesAdapter : RecyclerView.Adapter
    {
        List<Day> daysTimes;
        public StoreOpenTimesAdapter(List<Day> days) =>
            daysTimes = days;

        public override int ItemCount => daysTimes.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            new StoreOpenTimesViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.OpenDayHoursItemView, parent, false));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var view = holder as StoreOpenTimesViewHolder;
            view.DayNameTextView.Text = daysTimes[position].DayName;
            view.HoursTextView.Text = daysTimes[position].OpenTime + " - " + daysTimes[position].CloseTime;
            // Visibility and all three fonts are set on every bind because holders are recycled.
            // Without this, a row that once showed today would keep that styling.
            view.TodayTextView.Visibility = ViewStates.Invisible;
            if (daysTimes[position].IsToday)
            {
                view.TodayTextView.Visibility = ViewStates.Visible;
                view.DayNameTextView.SetCustomFont("Fonts/AzoSans-Regular.otf");
                view.HoursTextView.SetCustomFont("Fonts/AzoSans-Medium.otf");
                view.TodayTextView.SetCustomFont("Fonts/AzoSans-Medium.otf");
            }
            else
            {
                view.DayNameTextView.SetCustomFont("Fonts/AzoSans-Regular.otf");
                view.HoursTextView.SetCustomFont("Fonts/AzoSans-Regular.otf");
                view.TodayTextView.SetCustomFont("Fonts/AzoSans-Regular.otf");
            }

        }
    }
}
