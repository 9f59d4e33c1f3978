/*
 * Feeds an Android ExpandableListView with secondary navigation entries and picks each row's
 * layout from the item's runtime type. GetGroupView and GetChildView both go through one GetView,
 * which tells them apart by whether isExpanded or childPosition is null. Collection links and
 * category-link groups become single rows. When NumberOfColumns is above one, plain category links
 * are packed into one multi-column table instead. Table cells raise
 * NavigationDetailsColumnsChildClicked with a group and child index, and image-link rows forward
 * touches through OnTouch to StorefrontListener. Callers set HeaderClickPositionString before a
 * header is re-bound to get an animated arrow turn instead of a static one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Bumptech.Glide;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Storefront;
using Plugin.CurrentActivity;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using View = Android.Views.View;
using Color = Android.Graphics.Color;
using Point = System.Drawing.Point;

namespace NorviVio
{
	/// <summary>
	/// Implements View.IOnTouchListener so the adapter itself can be the touch listener on every
	/// collection image, letting OnTouch reach StorefrontListener.
	/// </summary>
	public class NavigationDetailsAdapter : BaseExpandableListAdapter, View.IOnTouchListener
	{
		/// <summary>
		/// Raised from ChildClicked with a two-element list: the group position first, then the
		/// child position, which is the link's index in the list handed to AddToLayout.
		/// </summary>
		public event EventHandler<List<int>> NavigationDetailsColumnsChildClicked;
		IAnalyticsService _analytics;

		private LayoutInflater inflator;
		private Context context;

		/// <summary>
		/// Scratch list used only inside one GetView call for group 0 when several columns are
		/// shown. It gathers every top-level item as a category link so AddToLayout can lay them
		/// out together.
		/// </summary>
		private List<SecondaryNavigationCategoryLink> secondaryNavigationGroupList;

		private View currentView;

		/// <summary>
		/// Static, so the lazily created chevron bitmaps are shared by every adapter instance and
		/// requested from the SVG provider only while the field is still null.
		/// </summary>
		private static NGraphics.IImage arrowImageRight;
		private static NGraphics.IImage arrowImageDown;
		private static NGraphics.IImage _collectionIconImage;

		// --
		// Properties
		// --

		public List<SecondaryNavigationItem> SecondaryNavigationItems { get; set; }
		public int NumberOfColumns { get; set; }
		public bool SetLandscapeLayout { get; set; }
		/// <summary>
		/// A null item list gives zero groups rather than an exception.
		/// </summary>
		public override int GroupCount => SecondaryNavigationItems?.Count ?? 0; // number of groups in list
		public override bool HasStableIds => false;
		/// <summary>
		/// Text of a header whose next bind should animate its arrow. GetView compares it with the
		/// group's Text and resets it to an empty string after use, so the animation runs once.
		/// </summary>
		public string HeaderClickPositionString { get; set; }

		public IStorefrontListener StorefrontListener { get; set; }

		public NGraphics.IImage ArrowImageRight
		{
			get
			{
				if (arrowImageRight == null)
				{
					arrowImageRight = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("ChevronRightIconGrey", 16, 16, UnitType.Dip);
				}

				return arrowImageRight;
			}
		}

		public NGraphics.IImage ArrowImageDown
		{
			get
			{
				if (arrowImageDown == null)
				{
					arrowImageDown = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("ChevronDownIconGrey", 16, 16, UnitType.Dip);
				}

				return arrowImageDown;
			}
		}

		// --
		// Constructors
		// --

		public NavigationDetailsAdapter(Context context, List<SecondaryNavigationItem> secondaryNavigationItems, int numberOfColumns, bool useLandscape)
		{
			this._analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
			this.context = context;
			this.SecondaryNavigationItems = secondaryNavigationItems;
			this.inflator = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
			this.SetLandscapeLayout = useLandscape;
			this.NumberOfColumns = numberOfColumns;
			this.secondaryNavigationGroupList = new List<SecondaryNavigationCategoryLink>();
		}

		// --
		// Methods
		// --

		public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
		{
			return null;
		}

		public override long GetChildId(int groupPosition, int childPosition)
		{
			return 1;
		}

		public override bool IsChildSelectable(int groupPosition, int childPosition)
		{
			return true;
		}

		/// <summary>
		/// With several columns every group reports one child, the table built by GetView, even
		/// when the item is not a link group. With one column a link group has one child per link,
		/// for example 5 links give 5 / 1 = 5 children, and any other item type has none.
		/// </summary>
		public override int GetChildrenCount(int groupPosition)
		{
			var linkGroup = SecondaryNavigationItems[groupPosition] as SecondaryNavigationCategoryLinkGroup;

			if (NumberOfColumns > 1)
				return 1;

			if (linkGroup == null)
				return 0;

			return linkGroup.Links.Count / NumberOfColumns;
		}

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			// isExpanded stays null for child rows; only the header branch reads it.
			return GetView(groupPosition, null, childPosition, isLastChild, convertView, parent);
		}

		public override Java.Lang.Object GetGroup(int groupPosition)
		{
			return null;
		}

		public override long GetGroupId(int groupPosition)
		{
			return 1;
		}

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			// The null childPosition is what routes this call to the header branch of GetView.
			return GetView(groupPosition, isExpanded, null, null, convertView, parent);
		}

		/// <summary>
		/// Checks the item's type in a fixed order and returns the first matching view; an item of
		/// none of the four types gets an empty placeholder View. For a link group, a non-negative
		/// childPosition yields one link row or, with several columns, a table of all the group's
		/// links; otherwise the header row is built.
		/// </summary>
		private View GetView(int groupPosition, bool? isExpanded, int? childPosition, bool? isLastChild, View convertView, ViewGroup parent)
		{
			currentView = convertView;

			if (SecondaryNavigationItems[groupPosition] is SecondaryNavigationCollectionTextLink) {
				var textLink = (SecondaryNavigationCollectionTextLink)SecondaryNavigationItems[groupPosition];
				return GetCollectionTextLinkView(textLink, parent, convertView);
			}

			if (SecondaryNavigationItems[groupPosition] is SecondaryNavigationCollectionImageLink) {
				var imageLink = (SecondaryNavigationCollectionImageLink)SecondaryNavigationItems[groupPosition];
				return GetCollectionImageLinkView(imageLink.Text, imageLink.ImageUrl, parent, convertView);
			}

			if (SecondaryNavigationItems[groupPosition] is SecondaryNavigationCategoryLinkGroup)
			{
				var group = (SecondaryNavigationCategoryLinkGroup)SecondaryNavigationItems[groupPosition];
				SecondaryNavigationCategoryLink link;

				// childPosition is null for group calls, so this branch runs only for child rows.
				if (childPosition != null && childPosition > -1)
				{
					if (NumberOfColumns == 1)
					{
						link = group.Links[(int)childPosition];
						return GetLinkView(link.Text, parent, convertView);
					} else
					{
						// The table is inflated fresh on each bind and convertView is not reused,
						// because AddToLayout appends rows and a reused table would still hold its
						// earlier ones.
						var inflatedView = inflator.Inflate(Resource.Layout.item_secondary_navigation_hover_group, parent, false);
						var tableLayout = inflatedView.FindViewById<TableLayout>(Resource.Id.tableLayout1);
						AddToLayout(parent, tableLayout, groupPosition, group.Links, NumberOfColumns);

						return inflatedView;
					}
				}
				
				var returnView = GetHeaderView(group.Text, parent, convertView);
				ImageView arrow = returnView.FindViewById<ImageView>(Resource.Id.ivArrow);

				// The down chevron is used in both states; the expanded state is shown by rotating
				// it 180 degrees.
				arrow.SetImageBitmap(((NGraphics.BitmapImage)ArrowImageDown).Bitmap);

				// A pending click on this header gets a 200 ms turn: from 0 to 180 degrees when it
				// has just expanded, from 180 to 0 when it has just collapsed.
				if(group.Text == this.HeaderClickPositionString)
				{
					if(isExpanded == true)
					{
						this.RotateArrow(arrow, 200, 0, 0, 180);
						arrow.ContentDescription = "Is Expanded";

					}
					else
					{
						this.RotateArrow(arrow, 200, 0, 180, 0);
						arrow.ContentDescription = "Is Collapsed";
					}
					this.HeaderClickPositionString = string.Empty;
					return returnView;
				}
				// Without a pending click the arrow is set straight to its final angle with a
				// zero-length rotation, which FillAfter in RotateArrow holds. Because this runs on
				// every bind, a recycled header view also gets the correct angle.
				if (isExpanded == true)
				{
					this.RotateArrow(arrow, 0, 0, 180, 180);
					arrow.ContentDescription = "Is Expanded";
					return returnView;
				}
				else
				{
					this.RotateArrow(arrow, 0, 0, 0, 0);
					arrow.ContentDescription = "Is Collapsed";
					return returnView;
				}
			}
			// A top-level plain link gets one row per item with a single column. With several
			// columns, group 0 draws every item into one table and every other group returns an
			// empty view, so no link is drawn twice.
			if (SecondaryNavigationItems[groupPosition] is SecondaryNavigationCategoryLink)
			{
				if (NumberOfColumns == 1)
				{
					var link = (SecondaryNavigationCategoryLink)SecondaryNavigationItems[groupPosition];
					return GetLinkView(link.Text, parent, convertView);
				}
				if(groupPosition == 0)
				{
					for(var i = 0; i < SecondaryNavigationItems.Count; i++) {
						// Items that are not category links become null through the as cast, and
						// AddToLayout renders null entries as blank cells.
						this.secondaryNavigationGroupList.Add(SecondaryNavigationItems[i] as SecondaryNavigationCategoryLink);
					}
					var inflatedView = inflator.Inflate(Resource.Layout.item_secondary_navigation_hover_group, parent, false);
					var tableLayout = inflatedView.FindViewById<TableLayout>(Resource.Id.tableLayout1);
					AddToLayout(parent, tableLayout, groupPosition, this.secondaryNavigationGroupList, NumberOfColumns);
					// Cleared so the shared list starts empty the welvalin time item 0 is bound.
					this.secondaryNavigationGroupList.Clear();
					return inflatedView;
				}
				return new View(Android.App.Application.Context);
			}
			return new View(Android.App.Application.Context);
		}

		public string GetGroupString(int index)
		{
			return SecondaryNavigationItems[index].Text;
		}

		private View GetHeaderView(string headerText, ViewGroup parent, View convertView)
		{
			// convertView is reused only when its Tag reads "header"; a link or collection row is
			// replaced by a new inflation.
			if (convertView == null || convertView?.Tag?.ToString() != "header")
			{
				convertView = inflator.Inflate(Resource.Layout.item_secondary_navigation_header, parent, false);
			}

			convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.tvText).Text = headerText;
			return convertView;
		}

		private View GetLinkView(string linkText, ViewGroup parent, View convertView)
		{
			// The link layout's root is itself the text view, hence the casts on convertView. The
			// text is title-cased and truncated to one line with a trailing ellipsis.
			if (convertView == null || convertView.Tag.ToString() != "link")
			{
				convertView = inflator.Inflate(Resource.Layout.item_secondary_navigation_link, parent, false);
			}

			((TextViewWithCustomFont)convertView).Text = linkText.ToTitleCase();
			((TextViewWithCustomFont)convertView).SetMaxLines(1);
			((TextViewWithCustomFont)convertView).Ellipsize = TextUtils.TruncateAt.End;
			return convertView;
		}

		/// <summary>
		/// Lays linkList out row by row, left to right, with count as the running index into the
		/// list, and returns the same TableLayout it was given. The row count is the ceiling of
		/// Count divided by the column count: 7 links in 3 columns give 7 % 3 = 1, so 2 + 1 = 3
		/// rows and 9 cells, of which cells 7 and 8 are blank.
		/// </summary>
		private TableLayout AddToLayout(ViewGroup parent, TableLayout layoutView, int groupPosition, List<SecondaryNavigationCategoryLink> linkList, int numberOfColumns)
		{
			var columnCount = numberOfColumns;
			var rowCount = 0;

			if (linkList.Count % columnCount == 0)
			{
				rowCount = (linkList.Count / columnCount);
			} else
			{
				rowCount = (linkList.Count / columnCount) + 1;
			}

			var count = 0;

			for (var i = 0; i <= rowCount - 1; i++)
			{
				var linezy = new TableRow(Android.App.Application.Context);
				// Weight 1 on rows and cells spreads the columns evenly across the table's width.
				linezy.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, weight: 1);

				for (var c = 0; c <= columnCount - 1; c++)
				{
					try
					{
						TextViewWithCustomFontChild text = new TextViewWithCustomFontChild(Android.App.Application.Context);
						// ElementAtOrDefault returns null past the end of the list. Trailing cells
						// of the last row and null entries therefore get an empty weighted view
						// that keeps the columns aligned.
						if (linkList.ElementAtOrDefault(count) != null)
						{
							text.Text = linkList[count]?.Text;
							text.TextAlignment = TextAlignment.ViewStart;
							text.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
							text.SetMaxLines(1);
							text.Ellipsize = TextUtils.TruncateAt.End;

							text.SetTextColor(Color.Black);
							var iPixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
							if (c == 0)
							{
								// first element - add more padding along the left
								text.SetPadding(iPixelDIPConverterProvider.GetPixelFromDips(20), iPixelDIPConverterProvider.GetPixelFromDips(15), iPixelDIPConverterProvider.GetPixelFromDips(20), iPixelDIPConverterProvider.GetPixelFromDips(15));
							} else
							{
								text.SetPadding(iPixelDIPConverterProvider.GetPixelFromDips(10), iPixelDIPConverterProvider.GetPixelFromDips(15), iPixelDIPConverterProvider.GetPixelFromDips(10), iPixelDIPConverterProvider.GetPixelFromDips(15));
							}
							// ChildPosition is the link's index in linkList and GroupPosition is
							// the adapter group; ChildClicked reads both back.
							text.ChildPosition = count;
							text.GroupPosition = groupPosition;
							text.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, weight: 1);
							text.Clickable = true;
							text.Click += ChildClicked;
							linezy.AddView(text);
						} else
						{
							text.LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, weight: 1);
							linezy.AddView(text);
						}

					} catch (ArgumentOutOfRangeException)
					{
						// do nothing.
					}

					// count advances even when a cell threw, so every later link keeps the index
					// it would otherwise have had.
					count++;
				}
				layoutView.AddView(linezy);
			}
			return layoutView;
		}

		// --
		// Link SVG Getters
		// --

		private NGraphics.IImage CollectionIconImage
		{
			get
			{
				// Created on first use and cached in a static field, like the chevrons.
				if (_collectionIconImage == null)
				{
					_collectionIconImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CollectionsIconBlack", 24, 24, UnitType.Dip);
				}

				return _collectionIconImage;
			}
		}

		// --
		// View getters
		// --

		private View GetCollectionTextLinkView(SecondaryNavigationCollectionTextLink link, ViewGroup parent, View convertView)
		{
			// A view is reused only when its Tag is "collection-text-link". The icon is chosen
			// only on a fresh inflation, while the text below is rewritten on every bind.
			if(convertView == null || convertView.Tag?.ToString() != "collection-text-link")
			{
				// attempt to find existing link, if not found - inflate new one
				convertView = inflator.Inflate(Resource.Layout.item_secondary_navigation_collection_text_link, parent, false);

				if(convertView != null)
				{
					var icon = convertView.FindViewById<ImageView>(Resource.Id.ivCollectionLinkIcon);
					// IsNewIn takes precedence over IsStorefront; a link with neither gets the
					// generic collection SVG.
					if(link.IsNewIn)
					{
						if(icon != null)
						{
							icon.SetImageResource(Resource.Drawable.ic_new_in_red_star);
						}
					}
					else if(link.IsStorefront)
					{
						if(icon != null)
						{
							icon.SetImageResource(Resource.Drawable.ic_shop_sale);
						}
					} else
					{
						if(icon != null)
						{
							icon.SetImageBitmap(((NGraphics.BitmapImage)CollectionIconImage)?.Bitmap);
						}
					}
				}
			}

			var tvLinkText = convertView.FindViewById<TextView>(Resource.Id.tvText);
			if (tvLinkText != null)
			{
				tvLinkText.Text = link.Text.ToTitleCase();
			}

			return convertView;
		}

		private View GetCollectionImageLinkView(string linkText, string imageUrl, ViewGroup parent, View convertView)
		{
			// The touch hookup happens only on inflate; the image is loaded from imageUrl on
			// every bind, so a reused view shows the current link's image.
			if (convertView == null || (convertView?.Tag?.ToString() != "collection-image-link" || convertView.Tag == null))
			{
				// attempt to find existing link, if not found - inflate new one
				convertView = inflator.Inflate(Resource.Layout.item_secondary_navigation_collection_image_link, parent, false);

				ResizableImageView ivImage = convertView.FindViewById<ResizableImageView>(Resource.Id.ivImage);
				// The adapter itself receives touches on the image; see OnTouch.
				ivImage.SetOnTouchListener(this);

				// handles the placement of the arrow (it needs to be at the right)
				if (this.SetLandscapeLayout == true)
				{
					RelativeLayout rlayout = convertView.FindViewById<RelativeLayout>(Resource.Id.rlImage);
					if(rlayout != null)
					{
						int wrapContent = ViewGroup.LayoutParams.WrapContent;

						// In landscape the image container takes half the parent's current width,
						// for example 540 px when the list is 1080 px wide.
						RelativeLayout.LayoutParams paramz = new RelativeLayout.LayoutParams(parent.Width / 2, wrapContent);
						rlayout.LayoutParameters = paramz;

						ImageView arrow = convertView.FindViewById<ImageView>(Resource.Id.ivArrow);
						arrow.SetImageBitmap(((NGraphics.BitmapImage)this.ArrowImageRight).Bitmap);
						arrow.Clickable = false;
					}

				}

			}

			// The listener's success and failure actions are empty, so load outcomes have no
			// effect here.
			GenericGlideRequestListener glideRequest = new GenericGlideRequestListener();
			glideRequest.SuccesAction = new Action(() => {
			});
			glideRequest.FailedAction = new Action(() => {
			});

			// Glide is bound to the activity from CrossCurrentActivity, so the request follows
			// that activity's lifecycle.
			Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(imageUrl)
					.Listener(glideRequest)
					.Into(convertView.FindViewById<ResizableImageView>(Resource.Id.ivImage));

			return convertView;
		}

		/// <summary>
		/// Rotates around the arrow's centre, with a pivot of 0.5 of its own size on both axes.
		/// FillAfter keeps the end angle once the animation finishes, which is how a zero-duration
		/// call sets a static angle.
		/// </summary>
		protected void RotateArrow(ImageView arrow, long animationDuration, int arrowIndex, float startAngle, float endAngle)
		{
			using (RotateAnimation animate = new RotateAnimation(startAngle, endAngle, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f))
			{
				animate.Duration = animationDuration;
				animate.Interpolator = new LinearInterpolator();
				animate.FillAfter = true;

				arrow.StartAnimation(animate);
			}
		}

		// handles clicked for normal children TextViewWithCustomFontChild
		private void ChildClicked(object sender, EventArgs e) 
		{
			// The sender is a cell built by AddToLayout, the only place in this class that
			// attaches this handler.
			TextViewWithCustomFontChild clickedSender = sender as TextViewWithCustomFontChild;

			var currentPositionList = new List<int>();
			currentPositionList.Add(clickedSender.GroupPosition);
			currentPositionList.Add(clickedSender.ChildPosition);

			// Subscribers get the positions first. The cell text, lowercased or empty when null,
			// then goes to analytics as a nav_product_link event.
			NavigationDetailsColumnsChildClicked(sender, currentPositionList);
			_analytics.SendEventToFirebase("header", "nav_product_link", clickedSender.Text?.ToLower() ?? string.Empty);
		}

		//handles clicked for the storefront
		public bool OnTouch(View view, MotionEvent motionEvent)
		{
			// Down is consumed so Android delivers the matching Up. Only Up reports a tap; other
			// actions, such as Move, return false.
			var eventHandled = false;
			int Py = (int)motionEvent.GetY();
			int Px = (int)motionEvent.GetX();
			if (motionEvent.Action == MotionEventActions.Down)
			{
				eventHandled = true;
			}
			else if (motionEvent.Action == MotionEventActions.Up)
			{
				eventHandled = true;

				// The touch point is relative to the image, while the frame is the view's position
				// within its parent from GetX and GetY, plus its size. StorefrontListener must be
				// set before the first tap.
				var clickPoint = new Point(Px, Py);
				var frame = new Rectangle((int)view.GetX(), (int)view.GetY(), view.Width, view.Height);
				StorefrontListener.StorefrontTapped(clickPoint, frame);
			}

			return eventHandled;
		}
	}

	/// <summary>
	/// Text cell that remembers its group and child positions so ChildClicked can report them;
	/// every instance loads the same custom font file.
	/// </summary>
	internal class TextViewWithCustomFontChild : TextViewWithCustomFont
	{
		public int ChildPosition { get; set; }
		public int GroupPosition { get; set; }

		public TextViewWithCustomFontChild(Context context) : base(context)
		{
			this.SetCustomFont("Fonts/AzoSans-Regular.otf");
		}
	}
}
