/*
 * Wraps a RecyclerView item view and adds no fields or binding logic of its own.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace NorviVio.Adapters.Common
{
    public class GoogleAdViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        public GoogleAdViewHolder(View itemView) : base(itemView)
        {
        }

    }
}
