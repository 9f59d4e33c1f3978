/*
 * Renders a fabric option row from the item's first swatch group. That group goes to a new
 * SBCFabricViewAdapter, which fills a horizontal swatch strip. The same group also supplies the
 * row's title, a translated "From" price and a subtitle.
 */
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using NorviVio.Platform.Controls;
using NorviVio.Platform.Interfaces;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.SBChairs;
using TelmeZo.Services.Interfaces;

namespace NorviVio.Adapters.SofasBedsChairs
{
	public class SBCFabricViewHolder : RecyclerView.ViewHolder, ISBCItemHolder
	{
		public TextViewWithCustomFont titleTextView;
		public TextViewWithCustomFont subTitleTextView;
		public TextViewWithCustomFont rightAlignedTextView;

		public SBCFabricViewAdapter SwatchGroupAdapter { get; set; }
		public RecyclerView SwatchGroupRecycler { get; set; }

		public SBCFabricViewHolder(View itemView) : base(itemView)
		{
			SwatchGroupRecycler = itemView.FindViewById<RecyclerView>(Resource.Id.swatchGroupContainer);
			// The horizontal layout manager is set once here and is used by every adapter that
			// UpdateUI later attaches.
			SwatchGroupRecycler.SetLayoutManager(new LinearLayoutManager(itemView.Context, LinearLayoutManager.Horizontal, false));

			titleTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbcFabricTitle);
			subTitleTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbcFabricSubTitle);
			rightAlignedTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.sbcFabricRightAlignedTextView);
		}

		public void UpdateUI(ISBCBaseItem item)
		{
			var sbcFabricOption = item as SBCItem;
			// A new adapter is created on each bind, so a reused holder shows the new row's swatch
			// group in place of the previous row's group.
			SwatchGroupAdapter = new SBCFabricViewAdapter { TargetSwatchGroup = sbcFabricOption.SwatchGroups.FirstOrDefault() };
			SwatchGroupRecycler.SetAdapter(SwatchGroupAdapter);

			var model = sbcFabricOption.SwatchGroups.FirstOrDefault();

			// With no swatch group, the three texts keep the values from the previous bind.
			if (model != null)
			{
				titleTextView.Text = model.Title ?? "";
				rightAlignedTextView.Text = "From".Translate() + " " + ClientSession.Current.ContentConfig.Currency.FormattedPrice(model.Price);
				// The subtitle uses the composition string first, then the material, then the
				// title. For example, an empty composition with a material of "Linen" shows
				// "Linen".
				subTitleTextView.Text = !model.CompositionString.IsNullOrEmpty() ? model.CompositionString : !model.Material.IsNullOrEmpty() ? model.Material : model.Title;
			}
		}
	}
}
