namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// The favourites of the shared product list.
    /// </summary>
    public interface IFavouritesService
    {

    }
}
