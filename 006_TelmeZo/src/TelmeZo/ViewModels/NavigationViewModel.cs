/*
 * Holds a Navigation model for binding, with no behaviour of its own.
 */
using TelmeZo.Models;

namespace TelmeZo.ViewModels
{
    public class NavigationViewModel : BaseViewModel
    {
        public Navigation Navigation { get; set; }
    }
}
