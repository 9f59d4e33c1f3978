using TotalPlatformCommon.Shared.Models;

namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// One line of the shopping bag as the bag screens show it.
    /// </summary>
    public interface IShoppingBagItemViewModel
    {
        MobileShoppingBagItem BagItem { get; }

        bool IsSpecialEventItem { get; }
    }
}
