using System.Collections.Generic;
using TelmeZo.Enumerations;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Messages
{
    /// <summary>
    /// Opens the sale or clearance store front; Departments, when given, are the areas to list.
    /// </summary>
    public class SaleClearanceStoreFrontMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public SearchType SearchType { get; private set; }
        public List<Category> Departments { get; private set; }

        public SaleClearanceStoreFrontMessage(SearchType searchType, List<Category> departments = null)
        {
            SearchType = searchType;
            Departments = departments;
        }
    }
}
