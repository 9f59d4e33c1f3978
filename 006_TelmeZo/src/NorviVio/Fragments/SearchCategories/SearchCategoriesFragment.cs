/*
 * Shows the categories of a target department in a horizontal RecyclerView. The constructor
 * creates the adapter and gives the view model a DisplayView callback that copies TargetDepartment
 * into the adapter and refreshes the list on the UI thread. OnCreateView attaches that same
 * adapter to the layout's RecyclerView with a spaced layout manager. Because the adapter exists
 * from construction, the callback can fire before any view exists and the data is still kept for
 * later.
 */
using System;
using Android.Views;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.SearchCategories;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Fragments.SearchCategories
{
	public class SearchCategoriesFragment : BaseViewModelFragment<SearchCategoriesViewModel>
	{
		RecyclerView searchCategoriesTable { get; set; }
		SearchCategoriesAdapter searchCategoriesAdapter { get; set; }
		View containerView { get; set; }

		protected override int LayoutResource => Resource.Layout.fragment_search_categories;

		public SearchCategoriesFragment() : base()
		{
			searchCategoriesAdapter = new SearchCategoriesAdapter();
			// The callback may come from a background thread, hence RunOnUiThread. Nothing happens
			// when TargetDepartment is null. When the fragment is detached (Activity null), the
			// adapter still takes the department but is not notified.
			ViewModel.DisplayView = new Action(() => {
				if (ViewModel.TargetDepartment != null)
				{
					searchCategoriesAdapter.SearchCategoryDepartment = ViewModel.TargetDepartment;
					if (Activity != null)
						Activity?.RunOnUiThread(() =>
						{
							searchCategoriesAdapter.NotifyDataSetChanged();
						});
				}
			});
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			containerView = base.OnCreateView(inflater, container, savedInstanceState);

			searchCategoriesTable = containerView.FindViewById<RecyclerView>(Resource.Id.rvSearchCategories);
			searchCategoriesTable.SetAdapter(searchCategoriesAdapter);
			// The layout manager takes its spacing in pixels, so the 40 dips are converted through
			// the resolved provider for the current display.
			var pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

			// Add spacing between recyclerview objects
			var layoutManager = new SearchCategoriesLayoutManager(Activity, pixelDIPConverterProvider.GetPixelFromDips(40));
			layoutManager.Orientation = LinearLayoutManager.Horizontal;
			searchCategoriesTable.SetLayoutManager(layoutManager);

			return containerView;
		}
	}
}
