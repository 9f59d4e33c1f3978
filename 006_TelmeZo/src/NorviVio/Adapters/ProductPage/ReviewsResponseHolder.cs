/*
 * A RecyclerView view holder for a response to a review. It finds the sender, date and detail text
 * views once when the holder is created, so binding code can fill them without repeated lookups.
 * The views are cast to TextViewWithCustomFont, so the layout must use that control for all three.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.ProductPage
{
    public class ReviewsResponseHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        public TextViewWithCustomFont ResponseFrom;
        public TextViewWithCustomFont ResponseDate;
        public TextViewWithCustomFont ResponseText;

        public ReviewsResponseHolder(View view) : base(view)
        {
            ResponseFrom = (TextViewWithCustomFont)view.FindViewById(Resource.Id.TextViewResponseFrom);
            ResponseDate =(TextViewWithCustomFont)view.FindViewById(Resource.Id.TextViewResponseData);
            ResponseText =(TextViewWithCustomFont)view.FindViewById(Resource.Id.TextViewResponseDetail);
        }
    }
}
