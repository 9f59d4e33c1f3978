/*
 * Holds a section header row and sets its single text view from the item's Title; a null item
 * leaves the previous header text in place.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Interfaces;
using TelmeZo.Services.Interfaces;

namespace NorviVio.Adapters.SofasBedsChairs
{
	public class SBCSectionHeaderViewHolder : RecyclerView.ViewHolder, ISBCItemHolder
	{
		public TextViewWithCustomFont SectionHeader;

		public SBCSectionHeaderViewHolder(View itemView) : base(itemView)
		{
			SectionHeader = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbcSectionHeaderTextView);
		}

		public void UpdateUI(ISBCBaseItem item)
		{
			if (item != null)
			{
			SectionHeader.Text = item.Title;
			}
		}
	}
}
