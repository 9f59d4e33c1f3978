/*
 * Builds the navigation drawer list. Each NavigationDrawerMenuItem carries its text, an icon
 * source, a click action and the layout resource it is drawn with. NavigationDrawerAdapter returns
 * that layout id as the view type, so RecyclerView keeps a separate holder pool per layout and
 * OnCreateViewHolder inflates the view type directly. Each NavigationDrawerViewHolder wires its
 * click once and binds the current item in Update.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using View = Android.Views.View;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace NorviVio
{
	public class NavigationDrawerMenuItem
	{
		public enum ItemId
		{
			MyAccount,
			Shop,
			Favourites,
			Quickshop,
			StoreLocator,
			OrderTracking,
			BarcodeScanner,
			Divider,

			HelpFaq,
			HelpTermsAndConditions,
			HelpSecurityAndPrivacyPolicy,
			HelpContactUs,
			Careers,

			RateThisApp,
			AppSettings,
			CountryRegion,
			ChangePin,
			CustomerChat
		}

		public ItemId Id { get; set; }
		public string Text { get; set; }
		public string SvgIcon { get; set; }
		public int LayoutResourceId { get; set; }
		public Action<NavigationDrawerMenuItem> OnClick { get; set; }
		public int DrawableResourceId { get; set; }
		public string ImageUrl { get; set; }

		/// <summary>
		/// imageUrl and drawableResourceId are optional; a drawable id of 0 means none, and Update
		/// treats it as absent.
		/// </summary>
		public NavigationDrawerMenuItem(ItemId id, string text, string svgIcon, int layoutResourceId, Action<NavigationDrawerMenuItem> onClick, string imageUrl = null, int drawableResourceId = 0)
		{
			Id = id;
			Text = text;
			SvgIcon = svgIcon;
			LayoutResourceId = layoutResourceId;
			OnClick = onClick;
			DrawableResourceId = drawableResourceId;
			ImageUrl = imageUrl;
		}
	}

	public class NavigationDrawerAdapter : RecyclerView.Adapter
	{
		public List<NavigationDrawerMenuItem> menuItems;

		public override int ItemCount
		{
			get
			{
				return menuItems.Count;
			}
		}

		public NavigationDrawerAdapter(List<NavigationDrawerMenuItem> menuItems)
		{
			this.menuItems = menuItems;
		}

		/// <summary>
		/// Because the layout resource id is the view type, a recycled view is only rebound to an
		/// item with the same layout.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			return menuItems[position].LayoutResourceId;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			return new NavigationDrawerViewHolder(LayoutInflater.From(parent.Context)
				.Inflate(viewType, parent, false));
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			(holder as NavigationDrawerViewHolder).Update(menuItems[position]);
		}
	}

	public class NavigationDrawerViewHolder : RecyclerView.ViewHolder
	{
		private NavigationDrawerMenuItem MenuItem;
		private TextView Text1;
		private ImageView Image1;

		public NavigationDrawerViewHolder(View itemView) :
			base(itemView)
		{
			Text1 = itemView.FindViewById<TextView>(Resource.Id.tvText);
			Image1 = itemView.FindViewById<ImageView>(Resource.Id.ivCollectionLinkIcon);

			// Attached once per holder but reads the MenuItem field, so after recycling a tap runs
			// the action of the item bound last. Items without OnClick ignore taps.
			itemView.Click += (s, e) =>
			{
                if (MenuItem.OnClick != null)
                {
		            MenuItem.OnClick(MenuItem);
                }
			};
		}

		public void Update(NavigationDrawerMenuItem menuItem)
		{
			MenuItem = menuItem;

			// Empty text clears the label so a recycled row does not keep an earlier item's text.
			if (!string.IsNullOrEmpty(menuItem.Text))
			{
				Text1.Text = menuItem.Text;
			}
			else
			{
				if (Text1 != null)
				{
					Text1.Text = "";
				}
			}

			// Icon sources are tried in order: SVG name, then drawable resource, then image URL.
			// With none, the image is cleared so a recycled row shows no earlier picture.
			if (!string.IsNullOrEmpty(menuItem.SvgIcon))
			{
				// The MyAccountWhite SVG is rendered at 250 by 250 dip and the order tracking icon
				// at 31 by 28; every other SVG is rendered at 24 by 24.
				if (menuItem.SvgIcon == "MyAccountWhite")
				{
					Image1.SetImageBitmap(((NGraphics.BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage(menuItem.SvgIcon ?? "", 250, 250, UnitType.Dip)).Bitmap);
				}
				else if (menuItem.Id == NavigationDrawerMenuItem.ItemId.OrderTracking)
				{
					Image1.SetImageBitmap(((NGraphics.BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage(menuItem.SvgIcon ?? "", 31, 28, UnitType.Dip)).Bitmap);
				}
				else
				{
					Image1.SetImageBitmap(((NGraphics.BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage(menuItem.SvgIcon ?? "", 24, 24, UnitType.Dip)).Bitmap);
				}

			}
			else if (menuItem.DrawableResourceId != 0)
			{
				Image1.SetImageResource(menuItem.DrawableResourceId);
			}
			else if (!string.IsNullOrEmpty(menuItem.ImageUrl))
			{
				Glide.With(CrossCurrentActivity.Current.Activity).Load(menuItem.ImageUrl)
					.Into(Image1);
			}
			else
			{
				if (Image1 != null)
				{
					Image1.SetImageBitmap(null);
				}
			}
		}
	}
}
