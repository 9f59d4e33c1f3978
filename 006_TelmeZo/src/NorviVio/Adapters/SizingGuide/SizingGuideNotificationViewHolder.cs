/*
 * Shows a fixed error notification for the sizing guide: it finds the title, body, border and
 * background views in the item layout, applies the notification background and error border
 * drawables, and sets a hard-coded error title and message. The same content is shown wherever
 * this holder is used.
 */
using Android.Graphics.Drawables.Shapes;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.ViewModels;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuideNotificationViewHolder : RecyclerView.ViewHolder
    {
        TextView Title, Body;
        View LeftMargin, Background;
        FavouritesDataContext favouritesViewModel = IoCContainer.Current.Resolve<FavouritesDataContext>();

        public SizingGuideNotificationViewHolder(View itemView) : base(itemView)
        {
            NotificationInitView(itemView);
        }

        protected void NotificationInitView(View itemView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.notification_text_title);
            Body = itemView.FindViewById<TextView>(Resource.Id.image_notification_text);
            LeftMargin = itemView.FindViewById<View>(Resource.Id.notification_border_left);
            Background = itemView.FindViewById<View>(Resource.Id.image_notification_background);

            // The drawables are applied in code when the holder is created, so every instance
            // looks the same no matter what the layout declares.
            Background.SetBackgroundResource(Resource.Drawable.notification_background);
            LeftMargin.SetBackgroundResource(Resource.Drawable.sizing_error_notification_border);

            // The text is fixed here rather than bound later, so OnBindViewHolder has nothing to
            // update for this holder.
            Title.Text = "An Error Occurred";
            Body.Text = "Please Try Again Later";

        }
    }
}
