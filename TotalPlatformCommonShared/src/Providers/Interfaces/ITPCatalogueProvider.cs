namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// The catalogue as the shared pages see it.
    /// </summary>
    public interface ITPCatalogueProvider
    {

    }
}
