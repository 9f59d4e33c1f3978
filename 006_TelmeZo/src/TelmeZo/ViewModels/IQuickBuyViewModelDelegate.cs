/*
 * Callbacks from the quick buy view model: size and fit loading with their counts, favourite
 * changes and failures, a full bag, general errors, UI updates, and loaded recommendations.
 */
namespace TelmeZo.ViewModels
{
    public interface IQuickBuyViewModelDelegate
    {
        void LoadSizesComplete(int numberOfSizes);
        void ShowShoppingBagFull();
        void UpdateUI();
        void GenericError();
        void FavouriteSelected();
        void FavouriteUnselected();
        void FavouritingActionFailed();
        void LoadFitsComplete(int numberOfFits);
        void IntelRecsLoaded();
        void StyleWithLoaded();
    }
}
