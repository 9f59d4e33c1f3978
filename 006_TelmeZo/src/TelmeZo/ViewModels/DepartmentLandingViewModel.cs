/*
 * Plain view model with two settable properties, a store-front view type and a department index,
 * plus an empty constructor and no other behaviour.
 */
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Helpers;

namespace TelmeZo.ViewModels
{
    public class DepartmentLandingViewModel : BaseViewModel
    {
        public StoreFrontViewType StoreFrontViewType { get; set; }        
        public int DepartmentIndex { get; set; }
        public DepartmentLandingViewModel()
        {
            
        }
    }
}
