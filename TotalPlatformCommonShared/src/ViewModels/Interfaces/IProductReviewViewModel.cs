namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// The reviews screen of a product.
    /// </summary>
    public interface IProductReviewViewModel : IBaseViewModel
    {

    }
}
