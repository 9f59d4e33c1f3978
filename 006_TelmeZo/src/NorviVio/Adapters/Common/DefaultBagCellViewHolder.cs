/*
 * Plain RecyclerView holder wrapping an inflated view, used by the bag adapter for unknown cell
 * types, which binds no data to it.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.Common
{
    public class DefaultBagCellViewHolder : RecyclerView.ViewHolder
    {
        protected DefaultBagCellViewHolder(System.IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer) { }

        public DefaultBagCellViewHolder(View itemView) : base(itemView)
        {

        }
    }
}
