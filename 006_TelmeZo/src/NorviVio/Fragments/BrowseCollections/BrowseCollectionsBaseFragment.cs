/*
 * Shared base for the collection-browsing fragments. It holds the views, dialogs and adapters that
 * the subclasses fill in. It also wires the thumbnail adapter so that picking a spread reaches the
 * caller. The constructor builds the thumbnail adapter and its callback before any view exists,
 * and subclasses attach that adapter to their carousel in OnCreateView. On tablets each pick is
 * tagged as a navigation analytics event before being passed to SelectionCallback. OnAttach keeps
 * the context that the subclasses use to build header labels.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Views;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorviVio.Platform.Controls;
using TelmeZo.Services;
using NGraphics;
using NorviVio.Helpers;
using NorviVio.Activities;
using Android.Support.Transitions;
using NorviVio.Adapters.SaveForLater;
using TelmeZo.Helpers;
using Fragment = Android.Support.V4.App.Fragment;
using Analytics = TelmeZo.Analytics;
namespace NorviVio.Fragments.BrowseCollections
{
	public class BrowseCollectionsBaseFragment : BaseViewModelFragment<BrowseCollectionsViewModel>
	{
		protected RecyclerView collectionsImagePane;
		protected LinearLayout headerPane;
		protected HorizontalScrollView headerScrollView;
		protected View containerView;
		/// <summary>
		/// The adapter is created in the constructor, so it exists before any view and can be bound
		/// later by a subclass.
		/// </summary>
		protected Adapters.BrowseCollections.BrowseCollectionsAdapter
			collectionsImagePaneAdapter;
		/// <summary>
		/// Headers for the collection currently shown. Subclasses replace this array on each
		/// collection change and read it in their SetHeaders.
		/// </summary>
		protected BrowseCollectionHeader[] collectionHeaders;
		/// <summary>
		/// Stays null until OnAttach runs, so header views built from it need the fragment to be
		/// attached first.
		/// </summary>
		protected Context _context;
		protected Button departmentsButton;
		protected Button collectionsButton;
		protected ImageView closeButton;
		protected AlertDialog.Builder departmentDialogueBuilder;
		protected AlertDialog departmentDialog;
		protected AlertDialog.Builder collectionsDialogueBuilder;
		protected AlertDialog collectionsDialogue;
		protected string[] departmentItems;
		protected string[] collectionItems;
		protected RecyclerView leftSideNavigation;
		protected Adapters.BrowseCollections.BrowseCollectionsMenuAdapter
			leftSideNavigationAdapter;
		public CollectionSelectedCallback SelectionCallback;
		/// <summary>
		/// Zero here; each subclass overrides it with its own layout resource.
		/// </summary>
		protected override int LayoutResource => 0;

		public BrowseCollectionsBaseFragment(CollectionSelectedCallback selectionCallback) :
			base()
		{
			SelectionCallback=selectionCallback;
			collectionsImagePaneAdapter=new
				Adapters.BrowseCollections.BrowseCollectionsAdapter();
			collectionsImagePaneAdapter.Callback=new
				Adapters.BrowseCollections.BrowseCollectionsAdapter.
				SelectionCallback(s=>
				{
					// Only tablets tag analytics; the selection itself is forwarded in every app
					// mode.
					if(DeviceDetail.Current.Client.AppMode==AppMode.Tablet)
					{
						IDictionary<string,string> attributes=
							new Dictionary<string,string>();
						// TargetDepartment is read when a thumbnail is picked, not when the
						// fragment is built.
						attributes.Add("Department",ViewModel.TargetDepartment.Name);
						attributes.Add("Collection",s.CollectionName);
						attributes.Add("Spread",s.Url);
						Analytics.TagEvent("Navigation",
							"Selected Spread Thumbnail from Collection Panel",attributes);
					}
					// Hands the picked spread item to whatever callback the constructor received.
					SelectionCallback.Invoke(s);
				});
		}

		public override void OnCreate(Bundle savedInstanceState) { base.OnCreate(
			savedInstanceState); }

		public override View OnCreateView(LayoutInflater inflater,ViewGroup container,
			Bundle savedInstanceState)
		{ return base.OnCreateView(inflater,container,savedInstanceState); }

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			_context=context;
		}

		/// <summary>
		/// Receives the spread item chosen in the thumbnail carousel.
		/// </summary>
		public delegate void CollectionSelectedCallback(
			SpreadCarouselItem selectedSpreadItem);
	}
}
