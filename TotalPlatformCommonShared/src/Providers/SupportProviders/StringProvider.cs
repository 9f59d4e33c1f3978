/*
 * Supplies screen titles: the A-Z brands title passes its English key through the translation
 * provider, while the sizing table title is always null.
 */
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// The app's screen titles, translated.
    /// </summary>
    public class StringProvider : IStringProvider
    {
        private readonly ITranslationProvider translationProvider;

        public StringProvider(ITranslationProvider translationProvider)
        {
            this.translationProvider = translationProvider;
        }

        public string GetAZBrandsTitle()
        {
            return translationProvider.Translate("A-Z Brands");
        }

        public string GetSizingTableTitle()
        {
            // Null here means this app sets no sizing table title of its own.
            return null;
        }
    }
}
