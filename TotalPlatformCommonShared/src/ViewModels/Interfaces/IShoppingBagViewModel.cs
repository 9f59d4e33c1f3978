namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// The shopping bag screen.
    /// </summary>
    public interface IShoppingBagViewModel : IBaseViewModel
    {

    }
}
