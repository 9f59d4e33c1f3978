using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NorviVio.Activities.Start;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Fragments.Common
{
    /// <summary>
    /// Bottom department bar of the phone shell. Tapping a department opens its menu
    /// (NavigationDetailsFragment) in the main frame; tapping it again closes the menu.
    /// </summary>
    public class NavigationBarFragment : BaseViewModelFragment<NavigationViewModel>
    {
        public const string NavigationDetailsFragmentTag = "NavigationDetailsFragment";

        private RecyclerView navigationRecyclerView;
        private NavigationBarAdapter adapter;
        /// <summary>
        /// Set while the selection is cleared by the shell, so clearing does not also close the
        /// screen the shell has just opened.
        /// </summary>
        private bool clearingSelection;

        protected override int LayoutResource => Resource.Layout.NavigationBarFragment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            navigationRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.navigation_bar_recycler_view);
            navigationRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Horizontal, false));

            if (adapter == null)
            {
                var pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
                var departments = ViewModel.Navigation?.Departments ?? new List<Department>();
                adapter = new NavigationBarAdapter(departments, pixelDIPConverter.GetPixelFromDips(10f));
                adapter.SelectedDepartmentChanged += Adapter_SelectedDepartmentChanged;
            }

            navigationRecyclerView.SetAdapter(adapter);

            return view;
        }

        /// <summary>
        /// Drops the tab selection without navigating.
        /// </summary>
        public void ClearSelection()
        {
            if (adapter == null || adapter.SelectedDepartment == null)
            {
                return;
            }

            clearingSelection = true;
            adapter.SelectedDepartment = null;
            clearingSelection = false;
        }

        /// <summary>
        /// Highlights the department of the screen shown; null clears the highlight.
        /// </summary>
        public void UpdateNavigationHighlight(Department department)
        {
            if (adapter == null)
            {
                return;
            }

            adapter.HighlightedDepartment = department == null
                ? null
                : adapter.Departments.FirstOrDefault(d => d == department || d.Name == department.Name);
        }

        private async void Adapter_SelectedDepartmentChanged(Department selectedDepartment)
        {
            if (clearingSelection || !(Activity is StartPhoneActivity startPhoneActivity))
            {
                return;
            }

            var fragmentManager = startPhoneActivity.SupportFragmentManager;

            // An open department menu is closed first, so the back stack holds one menu at most.
            if (fragmentManager.FindFragmentByTag(NavigationDetailsFragmentTag) != null)
            {
                fragmentManager.PopBackStackImmediate(NavigationDetailsFragmentTag, AndroidX.Fragment.App.FragmentManager.PopBackStackInclusive);
            }

            if (selectedDepartment == null)
            {
                return;
            }

            var navigationDetailsFragment = new NavigationDetailsFragment();
            startPhoneActivity.Navigate(navigationDetailsFragment, true, false, NavigationDetailsFragmentTag);
            await navigationDetailsFragment.ViewModel.SetDepartmentAsync(selectedDepartment);
        }
    }
}
