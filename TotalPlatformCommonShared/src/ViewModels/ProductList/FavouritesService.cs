using TotalPlatformCommon.Shared.Services.Interfaces;

namespace TotalPlatformCommon.Shared.ViewModels.ProductList
{
    /// <summary>
    /// The favourites of the shared product list.
    /// </summary>
    public class FavouritesService : IFavouritesService
    {

    }
}
