/*
 * Declares asynchronous department lookups: the department navigation and full list, and, by
 * department URL string, one department, its categories and its landing page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public interface IAsyncDepartmentDataProvider 
    {
        Task<Navigation> GetDepartmentsNavigation();
        Task<List<Department>> GetDepartments();

        Task<Department> GetDepartment (string departmentUrl);
        Task<List<Category>> GetCategoriesForDepartment (string departmentUrl);
        Task<Homepage> GetDepartmentLandingPage (string departmentUrl);
    }
}
