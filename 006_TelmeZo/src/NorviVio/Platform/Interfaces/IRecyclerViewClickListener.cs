/*
 * Click callback for RecyclerView rows, receiving the clicked view, its ViewHolder and adapter
 * position.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Platform.Interfaces
{
    public interface IRecyclerViewClickListener
    {
        void RecyclerViewClickListener(View v, RecyclerView.ViewHolder viewHolder, int position);
    }
}
