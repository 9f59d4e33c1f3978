/*
 * Loads the department list for the menu once and serves it to the view by index. The constructor
 * records an analytics event and starts the load. InitAsync hands back the same cached task on
 * every call, so the provider is queried only once. When the load ends, successful or not,
 * DepartmentsLoadedAction is invoked, and the index getters then return the departments, or zero,
 * null and empty strings if nothing was stored.
 */
using TelmeZo.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.ViewModels.NewMenuLayout
{
    public class DepartmentsViewModel : BaseViewModel
    {
        Models.Navigation _navigation;
        Task _loadTask;
        private readonly IAsyncDepartmentDataProvider _departmentDataProvider;

        public Action DepartmentsLoadedAction { get; set; }

        public DepartmentsViewModel(IAsyncDepartmentDataProvider departmentDataProvider)
        {
            TriggerGAOpenDepartmentEvent();
            _departmentDataProvider = departmentDataProvider;
            InitAsync().FireAndForget();
        }

        /// <summary>
        /// The first call stores the load task, and later calls return that same task, so
        /// concurrent callers share one request.
        /// </summary>
        public override Task InitAsync()
           => _loadTask ?? (_loadTask = LoadPrimaryNavigationAsync());

        void TriggerGAOpenDepartmentEvent()
        {
            Analytics.TrackEvent("New Menu Test", "Department", "Open");
        }

        async Task LoadPrimaryNavigationAsync()
		{
            try
            {
                var navigation = await _departmentDataProvider.GetDepartmentsNavigation();
                if (navigation?.Departments != null)
                {
                    // A response without Departments is ignored and keeps any earlier value.
                    _navigation = navigation;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception:- " + ex);
            }
            finally
            {
                // Runs in finally, so the view is notified even after an exception and can show an
                // empty list.
                DepartmentsLoadedAction?.Invoke();
            }
        }
		public int GetDepartmentCount() => _navigation?.Departments?.Count ?? 0;
        public Department GetDepartment(int index) => _navigation?.Departments?.ElementAtOrDefault(index);

        public string GetDepartmentNameForIndex(int index) => GetDepartment(index)?.Name ?? string.Empty;

		public string GetDepartmentUrlForIndex(int index) => GetDepartment(index)?.Url ?? string.Empty;

		public string GetDepartmentImageUrlForIndex(int index) => GetDepartment(index)?.DepartmentImage ?? string.Empty;
	}
}
