/*
 * Carries the API URL, URL, search type and optional department and category for a category
 * search, with three constructors that fill different subsets.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;

namespace TelmeZo.Messages
{
  public class CategorySelectedMessage : ITinyMessage
  {
    // Implementation of ITinyMessage
    public object Sender { get; private set; }
    public string ApiUrl { get; private set; }
    public string Url { get; private set; }
    public Department DepartmentCategory { get; private set; }
    public Category SelectedCategory { get; private set; }
    public SearchType SearchType { get; private set; }
    public bool FromBranch { get; private set; }

    /// <summary>
    /// The url argument is stored in Url. DepartmentCategory and
    /// SelectedCategory stay null.
    /// </summary>
    public CategorySelectedMessage(string apiUrl, string url = null, 
      SearchType searchType = SearchType.Category, bool fromBranch = false)
    {
      ApiUrl = apiUrl;
      Url = url;
      SearchType = searchType;
      // Only this constructor sets FromBranch; the other two leave it false.
      FromBranch = fromBranch;
    }

    /// <summary>
    /// Stores the department and an optional category; SelectedCategory is null unless passed, and
    /// FromBranch stays false.
    /// </summary>
    public CategorySelectedMessage(string apiUrl, string url, Department departmentCategory, 
      SearchType searchType = SearchType.Category, Category selectedCategory = null)
    {
      ApiUrl = apiUrl;
      Url = url;
      DepartmentCategory = departmentCategory;
      SearchType = searchType;
      SelectedCategory = selectedCategory;
    }

    /// <summary>
    /// Gives the same result as the previous constructor with selectedCategory left out; a
    /// four-argument call ending in a SearchType fills every parameter here.
    /// </summary>
    public CategorySelectedMessage(string apiUrl, string url, Department departmentCategory, SearchType searchType = SearchType.Category)
    {
      ApiUrl = apiUrl;
      Url = url;
      DepartmentCategory = departmentCategory;
      SearchType = searchType;
      SelectedCategory = null;
    }
  }
}
