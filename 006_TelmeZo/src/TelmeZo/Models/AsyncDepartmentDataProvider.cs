/*
 * Caches the catalogue's primary navigation and its department list in this instance, and builds
 * per-department category trees on demand from further catalogue calls. GetDepartments and
 * GetDepartment fill the cache through GetDepartmentsNavigation whenever departments is null.
 * GetCategoriesForDepartment and GetDepartmentLandingPage then change the cached Department
 * objects in place, so later callers see the added categories, subcategories and landing page
 * data. Each catalogue call is awaited through TaskRunner.RunSafe, and its result is used only
 * when the task finished without a fault.
 */
using TelmeZo.Infrastructure;
using TelmeZo.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
	public class AsyncDepartmentDataProvider : IAsyncDepartmentDataProvider
    {
        /// <summary>
        /// Both fields are set together, and only from a successful primary navigation fetch; a
        /// failed fetch leaves the earlier values untouched.
        /// </summary>
        private Navigation navigation;
        private List<Department> departments;

        public async Task<Navigation> GetDepartmentsNavigation()
        {
            var service = IoCContainer.Current.Resolve<TelmeZo.Services.Interfaces.ICatalogueService>();
            var primaryNavTask = service?.GetPrimaryNavigationAsync();
            if (primaryNavTask != null)
            {
                await TaskRunner.RunSafe(primaryNavTask);
                if(primaryNavTask.IsCompleted && !primaryNavTask.IsFaulted)
                {
                    navigation = primaryNavTask?.Result;
                    departments = primaryNavTask?.Result?.Departments;
                }
            }
            // Returns the last successful navigation, or null if none has succeeded yet or no
            // catalogue service was resolved.
            return navigation;
        }

        /// <summary>
        /// Fetches only while departments is null, so a fetch that yielded no departments is tried
        /// again on the welvalin call.
        /// </summary>
        public async Task<List<Department>> GetDepartments()
        {
            if (departments == null)
                await GetDepartmentsNavigation();
            return departments;
        }

        public async Task<Department> GetDepartment(string departmentUrl)
        {
            if (departments == null)
                await GetDepartments();
            // Matching ignores case; departments with a null Url never match, and a null list or
            // no match gives null.
            return departments?.FirstOrDefault(x => x.Url?.Equals(departmentUrl, StringComparison.InvariantCultureIgnoreCase) ?? false);
        }
        
        public async Task<List<Category>> GetCategoriesForDepartment(string departmentUrl)
        {
            Department department = null;
            var catalogueService =
                IoCContainer.Current.Resolve<TelmeZo.Services.Interfaces.ICatalogueService>();

            var getDepartmentTask = GetDepartment(departmentUrl);

            await TaskRunner.RunSafe(getDepartmentTask);

            if (getDepartmentTask.IsCompleted && !getDepartmentTask.IsFaulted)
            {
                department = getDepartmentTask.Result;

                //API(or possibly app will internally handle) only returns navigation for top level departments:- Ladies, Mens, Kids, Sale, Homeware etc
                //Catering for Sub departments - e.g. BeautyHair, BeautyMakeup, BeautyFragrance
                //API doesn't directly support this so we need to do get nav for parent department and then filter
                if (department != null && department?.Categories == null || department?.Categories?.Count == 0)
                {
                    // Reached when a department was found but has null or empty categories. The &&
                    // binds before ||, and a null department fails both sides. Categories then
                    // come from the first department of the secondary navigation.
                    var subDepartmentNavTask = catalogueService.GetSecondaryNavigationAsync(department);
                    await TaskRunner.RunSafe(subDepartmentNavTask);
                    if (subDepartmentNavTask.IsCompleted && !subDepartmentNavTask.IsFaulted)
                    {
                        var subDepartmentNav = subDepartmentNavTask.Result;
                        department.Categories = subDepartmentNav?.Departments?.FirstOrDefault()?.Categories;
                        if (department.Categories != null)
                        {
                            await ProcessCategoriesAsync(department, catalogueService);
                        }

                        subDepartmentNavTask = null;
                    }
                }
                else
                {
                    // Processing fills a header's Categories, so once it has run the Exists check
                    // is true and the list is not grouped or fetched again on later calls.
                    if (department != null && department?.Categories?.Count > 0 && 
                        !department.Categories.Exists(c => c.Categories?.Count > 0))
                    {
                        await ProcessCategoriesAsync(department, catalogueService);
                    }
                }
            }
            // Null when the department lookup faulted, found nothing, or no categories could be
            // obtained.
            return department?.Categories;
        }
                
        private static async Task ProcessCategoriesAsync(Department department, ICatalogueService catalogueService)
        {
            Category currentHeader = null;

            //Insert the department link as the first header if there is no header yet
            if (department.Categories.FirstOrDefault(c => c.NavType == "Header") == null)
                department.Categories.Insert(0, new Category { Name = department.Name, NavType = "Header" });

            // Example: [Link A, Header H, Link B, Category C] already has a header, so nothing is
            // inserted. A is skipped because no header precedes it, B is added to H's Categories,
            // and C gets a tertiary fetch. Grouped links also stay in the top-level list.
            foreach (var category in department.Categories)
            {
                if (category.NavType == "Header")
                {
                    currentHeader = category;
                }

                if (category.NavType == "Link" && currentHeader != null)
                {
                    if (currentHeader.Categories == null)
                    {
                        currentHeader.Categories = new List<Category>();
                    }

                    currentHeader.Categories.Add(category);
                }

                if (category.NavType == "Category")
                {
                    // Each Category entry costs one catalogue call, and the calls run one after
                    // another; SubCategories come from the first category of the first returned
                    // department.
                    var subDepartmentNavTask = catalogueService.GetTertiaryNavigationAsync(category);
                    await TaskRunner.RunSafe(subDepartmentNavTask);
                    if (subDepartmentNavTask.IsCompleted && !subDepartmentNavTask.IsFaulted)
                    {
                        var subDepartmentNav = subDepartmentNavTask.Result;
                        category.SubCategories = subDepartmentNav?.Departments?.FirstOrDefault()?.Categories?.FirstOrDefault()?.SubCategories;
                    }
                    else
                    {
                        // A failed fetch clears any earlier SubCategories.
                        category.SubCategories = null;
                    }

                    subDepartmentNavTask = null;
                }
            }
        }

        /// <summary>
        /// Fetched once per department and kept on it; returns null for an unknown URL, and a null
        /// result is fetched again welvalin time.
        /// </summary>
        public async Task<Homepage> GetDepartmentLandingPage(string departmentUrl)
        {
            var department = await GetDepartment(departmentUrl);
            if (department == null)
                return null;

            if (department.HomePageData == null)
            { 
                var catalogueService = IoCContainer.Current.Resolve<TelmeZo.Services.Interfaces.ICatalogueService>();
                // Fetched by the URL passed in and stored on the cached Department, so every
                // caller asking for this department shares the same data.
                department.HomePageData = await catalogueService.GetDepartmentLandingPageForDepartmentAsync(departmentUrl);
            }

            return department.HomePageData;
        }
    }
}
