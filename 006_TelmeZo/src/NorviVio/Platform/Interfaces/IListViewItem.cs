/*
 * List rows supply a view type and build a View from an inflater and a possibly recycled
 * convertView.
 */
using Android.Views;

namespace NorviVio.Platform.Interfaces
{
    public interface IListViewItem
    {
        int GetViewType();
        View GetView(LayoutInflater inflater, View convertView);
    }
}
