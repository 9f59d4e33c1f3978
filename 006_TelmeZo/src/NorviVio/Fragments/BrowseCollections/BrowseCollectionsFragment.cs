/*
 * Tablet layout: a vertical menu of the department's collections on the left, and a horizontal
 * carousel of spread thumbnails with column headers above it. When the view model raises
 * DisplayView, the menu adapter gets the target department's collections and selects the presented
 * collection, or else the first one. Picking an entry in the menu tags analytics and calls
 * NavChangedCallback. NavChangedCallback looks up that collection's spread rows and headers in the
 * view model, refills the carousel, and scrolls to a row holding a selected item. The first global
 * layout pass sets the thumbnail height and runs NavChangedCallback once, so the carousel is
 * filled only after sizes are known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Views;
using NorviVio.Platform.Controls;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.ViewModels;
using NGraphics;
using NorviVio.Helpers;
using NorviVio.Adapters.BrowseCollections;
using NorviVio.Adapters.SaveForLater;
using TelmeZo.Helpers;
using HockeyApp;
using Analytics = TelmeZo.Analytics;

namespace NorviVio.Fragments.BrowseCollections
{
	/// <summary>
	/// Browse collections fragment displays and enables selection of thumbs in left
	/// navigation when on tablets.
	/// </summary>
	public class BrowseCollectionsFragment : BrowseCollectionsBaseFragment
	{
		protected override int LayoutResource { get { return Resource.Layout.browse_collections_fragment; } }

		public BrowseCollectionsFragment(CollectionSelectedCallback selectionCallback) : base(
			selectionCallback)
		{
			// Built in the constructor so that the DisplayView handler below has an adapter to
			// fill, whether or not the view has been created yet.
			leftSideNavigationAdapter=new BrowseCollectionsMenuAdapter(new
				BrowseCollectionsMenuAdapter.NavSelectionCallback(()=>
				{
					// Reads the clicked collection through the adapter's SelectedIdx, so that
					// analytics can record its name.
					Collection fakeCollection =
						leftSideNavigationAdapter.Collections.ElementAt(
						leftSideNavigationAdapter.SelectedIdx);

					IDictionary<string,string> attributes=new Dictionary<string,string>();
					attributes.Add("Department",
						ViewModel.TargetDepartment.Name);
					attributes.Add("Collection",fakeCollection.Name);
					Analytics.TagEvent("Navigation",
						"Collections Link Selected",attributes);
					NavChangedCallback();
				}));
			// The cast assumes the view model's chevron image is an NGraphics BitmapImage.
			leftSideNavigationAdapter.SelectionImage=((NGraphics.BitmapImage)ViewModel.CheveronRightBold).Bitmap;

			ViewModel.DisplayView+=new Action(()=>
			{
				leftSideNavigationAdapter.
					Collections=ViewModel.TargetDepartment.Collections;
				leftSideNavigationAdapter.NotifyDataSetChanged();
				leftSideNavigationAdapter.Collections =
						ViewModel.TargetDepartment?.Collections;

				// Selection rule: pick the collection whose name equals PresentedCollection, else
				// index 0. For example, with collections [A, B, C], "B" selects 1, while "Z" or
				// null selects 0.
				if(ViewModel.PresentedCollection!=null)
				{
					Collection matchingCategory =
						ViewModel.TargetDepartment.Collections.Where(c=>
							c.Name==ViewModel.PresentedCollection).FirstOrDefault();
					if(matchingCategory!=null)
						leftSideNavigationAdapter.
							SelectedIdx=ViewModel.TargetDepartment.Collections.
							IndexOf(matchingCategory);
					else
						leftSideNavigationAdapter.SelectedIdx=0;
				}
				else
					leftSideNavigationAdapter.SelectedIdx=0;
				// Notified again so that the menu redraws with the new SelectedIdx.
				leftSideNavigationAdapter.NotifyDataSetChanged();
			});
		}

		/// <summary>
		/// Refreshes the headers and the carousel for the menu's selected collection. It does
		/// nothing when SelectedIdx falls outside the list.
		/// </summary>
		public void NavChangedCallback()
		{
			Collection selectedCollection=
				leftSideNavigationAdapter.Collections.ElementAtOrDefault(
				leftSideNavigationAdapter.SelectedIdx);
			if(selectedCollection!=null)
			{
				List<Tuple<SpreadCarouselItem,SpreadCarouselItem,SpreadCarouselItem>>
					targetSlideItems;
				// TryGetValue leaves targetSlideItems null when the view model has no rows under
				// that name. The carousel then gets null and no scroll happens.
				ViewModel.CollectionsSpreadItems.TryGetValue(selectedCollection.Name,
					out targetSlideItems);

				collectionHeaders=ViewModel.CollectionHeaders.Where(
					ch=>ch.Collection==selectedCollection.Name).ToArray();
				// SetHeaders uses headerPane and headerScrollView, so this path needs OnCreateView
				// to have run.
				SetHeaders();
				// The old set is scrolled back to the start before it is swapped, but only when it
				// had rows.
				if(collectionsImagePaneAdapter.TargetCollectionItemSet!=null&&
					collectionsImagePaneAdapter.TargetCollectionItemSet.Count()>0)
					collectionsImagePane.ScrollToPosition(0);
				collectionsImagePaneAdapter.TargetCollectionItemSet=targetSlideItems;
				collectionsImagePaneAdapter.NotifyDataSetChanged();
				// Each row holds up to three spread items. Every row with a selected item triggers
				// a scroll, so the carousel ends on the last such row; for example, if rows 2 and
				// 5 both have a selection, it ends at 5.
				if(targetSlideItems!=null)
					for(int i=0;i<targetSlideItems.Count();i++)
						if((targetSlideItems[i].Item1!=null&&
							targetSlideItems[i].Item1.Selected)||
							(targetSlideItems[i].Item2!=null&&
							targetSlideItems[i].Item2.Selected)||
							(targetSlideItems[i].Item3!=null&&
							targetSlideItems[i].Item3.Selected))
							collectionsImagePane.ScrollToPosition(i);
			}
		}

		public override View OnCreateView(LayoutInflater inflater,ViewGroup container,
			Bundle savedInstanceState)
		{
			// The lookups below expect the ids from the tablet layout given by LayoutResource.
			containerView=base.OnCreateView(inflater,container,savedInstanceState);
			leftSideNavigation=containerView.
				 FindViewById<RecyclerView>(Resource.Id.left_collections_navigation);
			leftSideNavigation.SetAdapter(leftSideNavigationAdapter);
			collectionsImagePane=
				containerView.FindViewById<RecyclerView>(Resource.Id.collectionsCarousel);
			collectionsImagePane.SetAdapter(collectionsImagePaneAdapter);
			// Each RecyclerView needs its own layout manager: the carousel runs horizontally and
			// the side menu vertically.
			LinearLayoutManager llm=
				new LinearLayoutManager(Context);
			llm.Orientation=LinearLayoutManager.Horizontal;
			collectionsImagePane.SetLayoutManager(llm);
			LinearLayoutManager nslm=
				new LinearLayoutManager(Context);
			nslm.Orientation=LinearLayoutManager.Vertical;
			leftSideNavigation.SetLayoutManager(nslm);
			headerScrollView=
				containerView.FindViewById<BrowseCollectionHeaderScroll>(
				Resource.Id.collection_headers);
			headerPane=containerView.FindViewById<LinearLayout>(Resource.Id.collection_headers_pane);
			// The listener is handed the header scroller, tying header scrolling to the carousel's
			// scroll events.
			collectionsImagePane.AddOnScrollListener(new BrowseCollectionsScrollListener(
				headerScrollView));
			return containerView;
		}

		public override void OnViewCreated(View view,Bundle savedInstanceState)
		{
			base.OnViewCreated(view,savedInstanceState);
			// Waits for a layout pass so that View.Height is known before the carousel is sized
			// and filled.
			View.ViewTreeObserver.GlobalLayout+=
				TreeObserver_GlobalLayout;
		}

		private void TreeObserver_GlobalLayout(object sender,EventArgs e)
		{
			// IsAdded skips passes while the fragment is detached. The handler removes itself, so
			// sizing and filling happen once per subscription.
			if(IsAdded)
			{
				// Thumbnail height is the fragment's height minus 100 dp, with the dp converted to
				// pixels.
				collectionsImagePaneAdapter.SetParentHeight(View.Height-
					Conversions.GetPixelFromDips(100));
				View.ViewTreeObserver.GlobalLayout -=
					TreeObserver_GlobalLayout;
				NavChangedCallback();
			}
		}

		/// <summary>
		/// Rebuilds the header labels: resets the scroll to the start, removes the old labels, then
		/// adds one label per header in collectionHeaders.
		/// </summary>
		public void SetHeaders()
		{
			headerScrollView.ScrollX=0;
			headerPane.RemoveAllViews();
			foreach(BrowseCollectionHeader collectionHeader in collectionHeaders)
			{
				TextViewWithCustomFont headerTextView=new
					TextViewWithCustomFont(_context);
				headerTextView.SetCustomFont("Fonts/AzoSans-Thin.otf");
				headerTextView.Gravity=GravityFlags.Bottom;
				headerTextView.SetTextSize(Android.Util.ComplexUnitType.Dip,14);
				// Width spans the header's columns, (holderWidth + 20 dp) per column plus 36 dp.
				// For example, holderWidth 300 px, span 2, and a density where 20 dp = 40 px and
				// 36 dp = 72 px gives 600 + 80 + 72 = 752 px. Height is a fixed 40 px.
				RelativeLayout.LayoutParams headerTextViewLp=
					new RelativeLayout.LayoutParams(
					(collectionsImagePaneAdapter.holderWidth*
					collectionHeader.ColumnSpan)+(Conversions.GetPixelFromDips(20)*
					collectionHeader.ColumnSpan)+Conversions.GetPixelFromDips(36),40);
                    headerTextView.LayoutParameters=headerTextViewLp;
				headerTextView.Text=collectionHeader.ToString();
				headerPane.AddView(headerTextView);
			}
		}
	}
}
