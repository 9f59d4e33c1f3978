/*
 * Phone variant: two buttons open single-choice dialogs for department and collection, and a
 * carousel below them shows the chosen collection's spread rows with headers. The constructor sets
 * the navigation context and marks a storefront as required on the view model. After the first
 * global layout, NavChangedCallback sets up the dialog builders and button clicks. It then calls
 * UpdateCollectionsList, which picks the starting department and collection from CurrentPage,
 * builds that department's spread items and calls UpdateStories. The collection button's text is
 * the lookup key for UpdateStories, so every path sets that text before calling it. Closing or
 * pressing back logs a dismissal event, and any orientation other than landscape closes the
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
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
using TotalPlatformCommon.Shared.Models;
using HockeyApp;
using Analytics = TelmeZo.Analytics;

namespace NorviVio.Fragments.BrowseCollections
{
	/// <summary>
	/// Represents a fragment for spreads, which can be brought out from various
	/// screens of the app to review specific collections.
	/// </summary>
	public class BrowseCollectionsPhoneFragment : BrowseCollectionsBaseFragment
	{
		protected override int LayoutResource { get { return Resource.Layout.browse_collections_fragment_portrait; } }

		public BrowseCollectionsPhoneFragment(Navigation nav,
			CollectionSelectedCallback selectionCallback) : base(selectionCallback)
		{
			// Stored here so that UpdateCollectionsList can later read Departments from it.
			ViewModel.NavigationContext=nav;
			ViewModel.StoreFrontRequired=true;
		}

		public override void OnStart()
		{
			// Primary navigation is hidden when the screen is wider than it is tall. For example,
			// 1920x1080 hides it and 1080x1920 shows it.
			HidePrimaryNavigation=Resources.DisplayMetrics.WidthPixels>
				Resources.DisplayMetrics.HeightPixels;
			base.OnStart();
		}

		/// <summary>
		/// Starts from the department at CurrentPage.DepartmentIndex, or from the first department
		/// when there is no CurrentPage.
		/// </summary>
		public void UpdateCollectionsList()
		{
			Department selectedDepartment;
			if(ViewModel.CurrentPage!=null)
				selectedDepartment=
					ViewModel.NavigationContext.Departments[ViewModel.CurrentPage.DepartmentIndex];
			else
				selectedDepartment=
					ViewModel.NavigationContext.Departments.FirstOrDefault();

			// The department choices leave out names that the client session excludes.
			departmentItems=
				ViewModel.NavigationContext.Departments.Where(d=>
					!ClientSession.Current.CollectionExcluded(d.Name)).Select(
					d=>d.Name).ToArray<string>();
			// When CurrentPage is null, the first department is preselected, as chosen above.
			departmentDialogueBuilder.SetSingleChoiceItems(departmentItems,
				ViewModel.CurrentPage!=null?ViewModel.CurrentPage.DepartmentIndex:0,
				(sender,args)=>
				{
				});
			// The collection choices come from the selected department. A CollectionIndex of -1,
			// or no CurrentPage, falls back to the first collection; for example, CollectionIndex
			// 2 checks and shows the third name.
			collectionItems=selectedDepartment.Collections.Select(c=>c.Name).ToArray();
			collectionsDialogueBuilder.SetSingleChoiceItems(collectionItems,
				ViewModel.CurrentPage!=null&&ViewModel.CurrentPage.CollectionIndex!=-1?
				ViewModel.CurrentPage.CollectionIndex:0,
				(sender,args)=>
				{
				});
			departmentsButton.Text=selectedDepartment.Name;
			collectionsButton.Text=
				collectionItems[ViewModel.CurrentPage!=null&&ViewModel.CurrentPage.CollectionIndex!=-1?
				ViewModel.CurrentPage.CollectionIndex:0];

			// Spread items must be built for the department before UpdateStories looks them up by
			// collection name.
			ViewModel.BuildDepartmentSpreadItems(selectedDepartment.Url);
			UpdateStories();
		}

		protected void CollectionsButton_Click(object sender,EventArgs e)
		{
			// The shown dialog is kept so that DismissActiveDialogue can close it.
			collectionsDialogue=collectionsDialogueBuilder.Show();
		}

		protected void DepartmentsButton_Click(object sender,EventArgs e)
		{
			// Kept for DismissActiveDialogue, like the collections dialog.
			departmentDialog=departmentDialogueBuilder.Show();
		}

		/// <summary>
		/// Applies the checked collection. The builder is reset with this choice, so the dialog
		/// shows it as checked the welvalin time it opens.
		/// </summary>
		protected virtual void CollectionsOKPrompt_Click(object sender,
			DialogClickEventArgs
			dialogClickEventArgs)
		{
			AlertDialog dialog=(AlertDialog)sender;
			// CheckedItemPosition is -1 when nothing is checked; in that case OK changes nothing.
			if(dialog.ListView.CheckedItemPosition>-1)
			{
				collectionsDialogueBuilder.SetSingleChoiceItems(
					collectionItems,
					dialog.ListView.CheckedItemPosition,
					(s,args)=>
					{
					});

				// This text is the key UpdateStories uses for its lookup, so it must be set before
				// that call.
				collectionsButton.Text=
					collectionItems[dialog.ListView.CheckedItemPosition];

				IDictionary<string,string> attributes=new
					Dictionary<string,string>();
				attributes.Add("Department",departmentsButton.Text);
				attributes.Add("Collection",collectionsButton.Text);
				// Analytics records the department and collection as they appear on the buttons.
				Analytics.TagEvent("Spread",
					"Selected Collection in Grid View in Spread Experience",attributes);

				UpdateStories();
			}
		}

		private void CollectionsCancelPrompt_Click(object sender,
			DialogClickEventArgs
			dialogClickEventArgs)
		{
			AlertDialog dialog=(AlertDialog)sender;
			dialog.Dismiss();
		}

		protected virtual void DepartmentsOKPrompt_Click(object sender,
			DialogClickEventArgs
			dialogClickEventArgs)
		{
			AlertDialog departmentDialog=(AlertDialog)sender;
			// With no department checked, OK leaves everything as it was.
			if(departmentDialog.ListView.CheckedItemPosition>-1)
			{
				departmentDialogueBuilder.SetSingleChoiceItems(
					departmentItems,
					departmentDialog.ListView.CheckedItemPosition,
					(s,e)=>
					{
					});

				// The checked name comes from the Departments list, so a match exists. If names
				// repeat, the first match wins.
				Department targetDepartment=
					ViewModel.NavigationContext.Departments.
					Where(d=>d.Name==departmentItems[
					departmentDialog.ListView.CheckedItemPosition]).First();
				// Spread items are rebuilt for the new department before any collection lookup.
				ViewModel.BuildDepartmentSpreadItems(targetDepartment.Url);

				collectionItems=
					targetDepartment.Collections.Select(c=>c.Name).ToArray();
				// A new department resets the collection choice to its first entry.
				// collectionItems[0] below requires the department to have at least one
				// collection.
				collectionsDialogueBuilder.SetSingleChoiceItems(
					collectionItems,
					0,
					(s,args)=>
					{
					});

				collectionsButton.Text=collectionItems[0];
				// The department button is updated last; only the collection text drives
				// UpdateStories.
				departmentsButton.Text=departmentItems[departmentDialog.ListView.CheckedItemPosition];

				IDictionary<string,string> attributes=new
					Dictionary<string,string>();
				attributes.Add("Department",departmentsButton.Text);
				Analytics.TagEvent("Spread",
					"Selected Department in Grid View in Spread Experience",attributes);

				UpdateStories();
			}
		}

		private void DialogueCancel_Click(object sender,DialogClickEventArgs
			dialogClickEventArgs)
		{
			AlertDialog dialog=(AlertDialog)sender;
			dialog.Dismiss();
		}

		public override View OnCreateView(LayoutInflater inflater,ViewGroup container,
			Bundle savedInstanceState)
		{
			// Unlike the tablet layout there is no side menu here; only the carousel, the two
			// buttons, the close icon and the headers are looked up.
			containerView=base.OnCreateView(inflater,container,savedInstanceState);
			collectionsImagePane=
				containerView.FindViewById<RecyclerView>(Resource.Id.collectionsCarousel);
			collectionsImagePane.SetAdapter(collectionsImagePaneAdapter);
			LinearLayoutManager llm=
				new LinearLayoutManager(Context)
				{
					Orientation=LinearLayoutManager.Horizontal
				};
			collectionsImagePane.SetLayoutManager(llm);
			departmentsButton=
				containerView.FindViewById<Button>(Resource.Id.selected_department);
			collectionsButton=
				containerView.FindViewById<Button>(Resource.Id.selected_collection);
			closeButton=containerView.FindViewById<ImageView>(Resource.Id.back_button);
			// The cast assumes the close icon is an NGraphics BitmapImage.
			closeButton.SetImageBitmap(((NGraphics.BitmapImage)ViewModel.
				CloseIconGrey).Bitmap);
			// Only the close click is attached here. The department and collection clicks are
			// attached in NavChangedCallback.
			closeButton.Click+=CloseButton_Click;
			headerScrollView=
				containerView.FindViewById<BrowseCollectionHeaderScroll>(
				Resource.Id.collection_headers);
			headerPane=
				containerView.FindViewById<LinearLayout>(Resource.Id.collection_headers_pane);
			collectionsImagePane.AddOnScrollListener(new BrowseCollectionsScrollListener(
				headerScrollView));

			return containerView;
		}

		private void CloseButton_Click(object sender,EventArgs e)
		{
			// The dismissal is logged before the activity handles back, since the text is read
			// from departmentsButton.
			DispatchDismissedAnalyticsEvent();
			Activity.OnBackPressed();
		}

		public override void OnBackPressed()
		{
			// Back from within the fragment logs the same dismissal before the base handling.
			DispatchDismissedAnalyticsEvent();
			base.OnBackPressed();
		}

		private void DispatchDismissedAnalyticsEvent()
		{
			IDictionary<string,string> attributes=new
				Dictionary<string,string>();
			// The button text is the last department chosen in the dialog, or the starting one.
			attributes.Add("Department",departmentsButton.Text);
			Analytics.TagEvent("Spread",
				"Dismissed Grid View in Spread Experience",attributes);
		}

		public override void OnViewCreated(View view,Bundle savedInstanceState)
		{
			base.OnViewCreated(view,savedInstanceState);
			View.ViewTreeObserver.GlobalLayout+=
				TreeObserver_GlobalLayout;
		}

		private void TreeObserver_GlobalLayout(object sender,EventArgs e)
		{
			if(IsAdded)
			{
				// The phone sizes thumbnails from the carousel's own height minus 40 dp, not the
				// whole view's height.
				collectionsImagePaneAdapter.SetParentHeight(collectionsImagePane.Height-
					Conversions.GetPixelFromDips(40));
				View.ViewTreeObserver.GlobalLayout -=
					TreeObserver_GlobalLayout;
				NavChangedCallback();
			}
		}

		/// <summary>
		/// Creates fresh dialog builders with OK and cancel handlers, attaches the two button
		/// clicks, and loads the lists. It needs the buttons found in OnCreateView and a Context.
		/// </summary>
		public void NavChangedCallback()
		{
			collectionsDialogueBuilder=new AlertDialog.Builder(Context);
			collectionsDialogueBuilder.SetTitle("Collections");
			collectionsDialogueBuilder.SetPositiveButton(Resource.String.ok,
				CollectionsOKPrompt_Click);
			collectionsDialogueBuilder.SetNegativeButton(Resource.String.cancel,
				DialogueCancel_Click);
			collectionsButton.Click+=CollectionsButton_Click;

			departmentDialogueBuilder=new AlertDialog.Builder(Context);
			departmentDialogueBuilder.SetTitle("Departments");
			departmentDialogueBuilder.SetPositiveButton(Resource.String.ok,
				DepartmentsOKPrompt_Click);
			departmentDialogueBuilder.SetNegativeButton(Resource.String.cancel,
				DialogueCancel_Click);
			departmentsButton.Click+=DepartmentsButton_Click;

			UpdateCollectionsList();
		}

		public void UpdateStories()
		{
			// The same fill as the tablet version, but keyed by the collection button's text
			// instead of a menu index.
			List<Tuple<SpreadCarouselItem,SpreadCarouselItem,SpreadCarouselItem>> targetSlideItems;
			ViewModel.CollectionsSpreadItems.TryGetValue(collectionsButton.Text,
				out targetSlideItems);

			collectionHeaders=ViewModel.CollectionHeaders.Where(
				ch=>ch.Collection==collectionsButton.Text).ToArray();
			SetHeaders();
			// The old set is scrolled back to the start before the swap, but only if it had rows.
			if(collectionsImagePaneAdapter.TargetCollectionItemSet!=null&&
				collectionsImagePaneAdapter.TargetCollectionItemSet.Count()>0)
				collectionsImagePane.ScrollToPosition(0);
			collectionsImagePaneAdapter.TargetCollectionItemSet=targetSlideItems;
			collectionsImagePaneAdapter.NotifyDataSetChanged();
			// Every row with a selected item scrolls the carousel, so it ends on the last such
			// row.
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

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			// Any configuration change where the orientation is not landscape closes the fragment
			// through the close-button path, which also logs the dismissal.
			if(Resources.Configuration.Orientation!=Android.Content.Res.Orientation.Landscape)
				CloseButton_Click(this,null);
		}

		public override void DismissActiveDialogue()
		{
			// Either dialog is null if it was never opened. Any exception thrown while dismissing
			// is swallowed.
			try
			{
				collectionsDialogue?.Dismiss();
				departmentDialog?.Dismiss();
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Same rebuild as the tablet version, but with a 10 dip font and white text. The height is
		/// taken from headerPane, so it depends on layout having run.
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
				headerTextView.SetTextSize(Android.Util.ComplexUnitType.Dip,10);
				// For example, span 1 with holderWidth 200 px, where 20 dp = 40 px and 36 dp = 72
				// px, gives 200 + 40 + 72 = 312 px.
				RelativeLayout.LayoutParams headerTextViewLp=
					new RelativeLayout.LayoutParams(
					(collectionsImagePaneAdapter.holderWidth*
					collectionHeader.ColumnSpan)+(Conversions.GetPixelFromDips(20)*
					collectionHeader.ColumnSpan)+Conversions.GetPixelFromDips(36),headerPane.Height);
                    headerTextView.LayoutParameters=headerTextViewLp;
				headerTextView.Text=collectionHeader.ToString();
				headerTextView.SetTextColor(Android.Graphics.Color.White);
				headerPane.AddView(headerTextView);
			}
		}
	}
}
