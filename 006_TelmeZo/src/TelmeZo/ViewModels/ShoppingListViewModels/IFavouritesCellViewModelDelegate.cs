/*
 * Callbacks for a favourites cell: showing the picker, adding to bag, the email notify flow with
 * its failure and thank-you message, size option updates and the bag button title.
 */
namespace TelmeZo.ViewModels.ShoppingListViewModels
{
    public interface IFavouritesCellViewModelDelegate
    {
        void ShowPicker();
        void DoAddToBag();
        void SubmitEmailAddressFailed();
        void ShowThankYouMessage(bool resignResponder);
        void ShowSubmitEmailAddress();
        void ShowNotifyMeOptions(bool animate);
        void UpdateSelectedOptionSize(string optionName);

        void SetUpTitleForAddToBagButton(string title);
    }
}
