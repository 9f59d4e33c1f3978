/*
 * Shows a row of styles that go with the product, binding each one's image, name and formatted
 * cost through Glide. Each row view carries its position as a tag. The click handler reads that
 * tag to update SelectedItemIdx and PreviousSelectionIdx, call StyleSelected with the chosen Style
 * and send a Firebase select-item event. SelectItem moves the selection and sends the event
 * without calling StyleSelected. The selected row gets a highlighted frame only in tablet mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Bumptech.Glide;
using Plugin.CurrentActivity;
using TelmeZo.Infrastructure;

namespace NorviVio.Adapters.ProductPage
{
	public class ProductPageStyleWithAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// May be null, in which case ItemCount is 0.
		/// </summary>
		public List<Style> Styles;
		public ProductPageStyleWithAdapter.SelectionCallback StyleSelected { get; set; }

        public delegate void SelectionCallback(Style selectedStyle);
        public string StyleWithType { get; set; }

		public int PreviousSelectionIdx;
		/// <summary>
		/// An index into Styles; each change first copies the old value into PreviousSelectionIdx.
		/// </summary>
		public int SelectedItemIdx;

		private IAnalyticsService _analyticsProvider;
		private IFirebaseStrings _firebaseStrings;

		public ProductPageStyleWithAdapter()
		{
			_analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();
			_firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
		}

		public override int ItemCount
		{
			get
			{
				var items = Styles;
				if (items == null)
					return 0;

				return items.Count();
			}
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var styleHolder = holder as ProductPageStyleWithHolder;
			if (styleHolder == null)
				return;

            if (position == SelectedItemIdx && DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
            {
                styleHolder.ImageFrame.SetBackgroundResource(Resource.Drawable.IndividualStyleDrawableSelected);
            }
            else
            {
                styleHolder.ImageFrame.SetBackgroundResource(Resource.Drawable.IndividualStyleDrawable);
            }

            // The old image is cleared before Glide loads the new one, so a recycled row does not
            // briefly show another style's picture.
            styleHolder.ReleaseImage();

            var style = Styles[position];

            Glide
		    .With(CrossCurrentActivity.Current.Activity)
            .Load(style.CollectionViewImageUrl)
            .Into(styleHolder.StyleImage);

			styleHolder.StyleDescriptionText.Text = style.Name;
			styleHolder.StyleWithCostText.Text = style.FormattedCost;

			// Read back by the click handler to find which style was tapped.
			styleHolder.ItemView.Tag = position;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ProductPageStyleWithRow, parent, false);
			RecyclerView.ViewHolder viewHolder = new ProductPageStyleWithHolder(view);

			view.Click += (object o, EventArgs s) =>
			{
				PreviousSelectionIdx = SelectedItemIdx;
				SelectedItemIdx = (int)viewHolder.ItemView.Tag;
				// StyleSelected must be assigned before any row is tapped, because it is invoked
				// without a null check.
				StyleSelected(Styles[SelectedItemIdx]);
				SendUpdatedRecommendations(SelectedItemIdx);
			};

			return viewHolder;
		}

		public void SelectItem(int index)
		{
			PreviousSelectionIdx = SelectedItemIdx;
			SelectedItemIdx = index;
			SendUpdatedRecommendations(index);
		}

        void SendUpdatedRecommendations(int position)
		{
            var item = Styles.ElementAtOrDefault(position);
            if(item != null)
            {
                List<RecommendedItem> recommendedItems = new List<RecommendedItem>();
                // When the whole price is not a number, the part before " -" is parsed instead,
                // e.g. "12.50 - 20.00" gives 12.5; if that also fails, TryParse leaves price at 0.
                if (!double.TryParse(item.Price, out double price))
                {
                    double.TryParse(item.Price.Split(" -").FirstOrDefault(), out price);
                }
                recommendedItems.Add(new RecommendedItem(item.Name, item.ImageUrl, string.Empty, price, item.Target));

                var hashMap = new Dictionary<object, object>();
                // The event carries this single style as a recommended item, tagged with the list
                // name "styled_with".
                hashMap.Add("list_name", "styled_with");
                _analyticsProvider.SendEventToFirebase(_firebaseStrings.SelectItem,
                    recommendedItems, hashMap);

            }
		}
	}
}
