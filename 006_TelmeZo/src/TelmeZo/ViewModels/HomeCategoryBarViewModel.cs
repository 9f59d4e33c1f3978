/*
 * Holds four header labels for the home category bar. Each is translated once in the constructor
 * through the given provider and exposed as a get-only property, so an existing instance keeps the
 * text it was built with.
 */
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.ViewModels;

namespace TelmeZo.ViewModels
{
    public class HomeCategoryBarViewModel : TelmeZo.ViewModels.BaseViewModel
    {
        public HomeCategoryBarViewModel(ITranslationProvider translationProvider)
        {
            CountrySelectorTitle = translationProvider.Translate("Country");
            MyAccountTitle = translationProvider.Translate("My Account");
            QuickShopTitle = translationProvider.Translate("Quickshop");
            StoreLocatorTitle = translationProvider.Translate("Store Locator");
        }

        public string CountrySelectorTitle { get; }
        public string MyAccountTitle { get; }
        public string QuickShopTitle { get; }
        public string StoreLocatorTitle { get; }
    }
}
