using TelmeZo.ViewModels;

namespace TotalPlatformCommon.Shared.ViewModels
{
    /// <summary>
    /// The colour list page of a product.
    /// </summary>
    public class ProductColorSelectorViewModel : BaseViewModel
    {

    }
}
