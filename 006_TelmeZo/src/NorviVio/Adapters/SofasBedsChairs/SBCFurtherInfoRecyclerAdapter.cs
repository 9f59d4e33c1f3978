/*
 * Lists the sections of an SBCInfoPages object, one row per page section, each showing the
 * section's title and text. The adapter keeps the pages it was constructed with. Both the row
 * count and each bind read PageSections directly, so changes to that collection show up after the
 * adapter is notified.
 */
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Models.SBChairs;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Adapters.SofasBedsChairs
{
	public class SBCFurtherInfoRecyclerAdapter : RecyclerView.Adapter
	{
		protected SBCInfoPages InfoPages;

        public SBCFurtherInfoRecyclerAdapter(SBCInfoPages infoPages)
        {
            InfoPages = infoPages;
        }

		public override int ItemCount => InfoPages.PageSections.Count;

		public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
		{
			return new SBCFurtherInfoViewHolder(Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ProductDetail_FurtherInfoItem, parent, false));
		}

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (holder is SBCFurtherInfoViewHolder viewHolder)
			{
				// Only the first row gets fresh layout parameters, with a 20-dip top margin
				// converted to pixels by the IoC-resolved converter. On a screen of density 2.0
				// this is 40 pixels.
				if (position == 0)
				{

					var pixelConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

					var layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
					layoutParams.TopMargin = pixelConverter.GetPixelFromDips(20);

					viewHolder.FurtherInfoContainer.LayoutParameters = layoutParams;
				}

				// Past the end of the list, ElementAtOrDefault returns null, and UpdateUI then
				// sets both texts to null.
				var component = InfoPages.PageSections.ElementAtOrDefault(position);
				viewHolder.UpdateUI(component);
			}
		}
	}

	public class SBCFurtherInfoViewHolder : RecyclerView.ViewHolder
	{
		public LinearLayout FurtherInfoContainer;

		public TextViewWithCustomFont FurtherTitleTextView;
		public TextViewWithCustomFont FurtherSubTextView;

		public SBCFurtherInfoViewHolder(Android.Views.View itemView) : base(itemView)
		{
			FurtherInfoContainer = itemView.FindViewById<LinearLayout>(Resource.Id.productDetailsFurtherInfoContainer);
			FurtherTitleTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.furtherTitle);
			FurtherSubTextView = itemView.FindViewById<TextViewWithCustomFont>(Resource.Id.furtherSubText);
		}

		public void UpdateUI(SBCInfoPageSection infoPage)
		{
			// The null-conditional reads let a missing section clear both texts instead of
			// throwing.
			this.FurtherTitleTextView.Text = infoPage?.PageSectionTitle;
			this.FurtherSubTextView.Text = infoPage?.PageSectionText;
		}
	}
}
