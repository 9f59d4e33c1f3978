/*
 * Adapts a list of IListViewItem objects to an ArrayAdapter. View type and view creation are
 * delegated to each item, so rows of different kinds can share one list while the list still
 * recycles views per type.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Enumerations;
using NorviVio.Platform.Interfaces;
namespace NorviVio.Adapters.SofasBedsChairs
{
	public class TextIconListViewAdapter : ArrayAdapter<IListViewItem>
	{
		private readonly LayoutInflater inflater;
		/// <summary>
		/// Passing resource id 0 works because GetView is overridden and never uses the base
		/// class's inflation.
		/// </summary>
		public TextIconListViewAdapter(Context context, List<IListViewItem> items) : base(context, 0, items)
		{
			inflater = LayoutInflater.From(context);
		}

		/// <summary>
		/// Equals the number of SBCOptionsRowType names. Every item's GetViewType must return a
		/// value from 0 up to that count minus one, such as SBCOptionItem's 0.
		/// </summary>
		public override int ViewTypeCount => System.Enum.GetNames(typeof(SBCOptionsRowType)).Length;

		public override int GetItemViewType(int position)
		{
			return GetItem(position).GetViewType();
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			IListViewItem listViewItem = GetItem(position);
			return listViewItem.GetView(inflater, convertView);
		}
	}

}
