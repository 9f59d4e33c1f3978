/*
 * One row of the options list: a title with a fixed options icon. TextIconListViewAdapter builds
 * the row on demand through the GetView and GetViewType pair of IListViewItem.
 */
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Interfaces;
namespace NorviVio.Adapters.SofasBedsChairs
{
	public class SBCOptionItem : IListViewItem
	{
		private static readonly int IconResource = Resource.Drawable.sbc_configuration_Options;
		public string Title { get; }

		public SBCOptionItem(string title)
		{
			Title = title;
		}

		public View GetView(LayoutInflater inflater, View convertView)
		{
			// The recycled convertView is reused when the list supplies one. Inflation with a null
			// root happens only when there is no view to reuse.
			View view = convertView == null ? inflater.Inflate(Resource.Layout.ProductDetail_SBCFunctionalityListSelector, null) : convertView;

			TextViewWithCustomFont itemText = view.FindViewById<TextViewWithCustomFont>(Resource.Id.functionalitTextSelector);
			// Letter spacing is measured in ems, so 0.2f adds a fifth of the text size between
			// characters.
			itemText.LetterSpacing = 0.2f;
			itemText.Text = Title;

			ImageView itemIcon = view.FindViewById<ImageView>(Resource.Id.functionalityIconSelector);
			itemIcon.SetImageResource(IconResource);

			return view;
		}

		public int GetViewType()
		{
			// We'll use the first option in the enumeration as the recycle type ID
			return 0;
		}
	}
}
