/*
 * Drives one favourites row. It decides what the row's main button does, starts loading the item's
 * size options when none are loaded, finishes the tap once that load ends, and sends notify-me
 * requests. All visible changes go through the Delegate, and the chosen option lives on
 * Item.OptionsLoader. The action is picked by comparing the button text with translated,
 * upper-cased labels, so the text shown must come from the same translations.
 */
using System;
using System.ComponentModel;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared;
using TelmeZo.Models.ShoppingList;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels.ShoppingListViewModels
{
    public class FavouritesCellViewModel : BaseViewModel
    {
        /// <summary>
        /// While true, Subscribe and UnSubscribe leave the loader handler as it is; a button tap
        /// and each finished options load reset it to false.
        /// </summary>
        public bool SelectOptionTapped { get; set; }

        #region Properties

        public IFavouritesCellViewModelDelegate Delegate { get; set; }

        public ShoppingListItem Item { get; set; }

        private FavouritesDataContext favouritesDataContext;
        public FavouritesDataContext FavouritesDataContext
        {
            get
            {
                if (favouritesDataContext == null)
                {
                    // Resolved on first use and then kept for this cell.
                    favouritesDataContext = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<FavouritesDataContext>();
                }

                return favouritesDataContext;
            }
        }

        #endregion

        private readonly IEmailValidationProvider emailValidationProvider;
        private readonly IClientSession clientSession;

        public FavouritesCellViewModel(ShoppingListItem item, IFavouritesCellViewModelDelegate cellDelegate)
        {
            emailValidationProvider = IoCContainer.Current.Resolve<IEmailValidationProvider>();
            clientSession = IoCContainer.Current.Resolve<IClientSession>();
            Item = item;
            Delegate = cellDelegate;
            SelectOptionTapped = false;
            Subscribe();
        }

        public void UnSubscribe()
        {
            if (!SelectOptionTapped)
            {
                Item.OptionsLoader.PropertyChanged -= OptionsLoader_PropertyChanged;
            }
        }

        public void Subscribe()
        {
            if (!SelectOptionTapped)
            {
                // Removing first stops repeated calls from attaching the handler twice, which
                // would run OptionsLoaded twice per change.
                UnSubscribe();
                Item.OptionsLoader.PropertyChanged += OptionsLoader_PropertyChanged;
            }

        }

        public bool CompareSelectedStockOptionInformation(string stockInformation)
        {
            // True only when an option is selected and its stock status equals the given string
            // exactly, for example "InStock".
            if (Item.HasSelectedOption() && Item.OptionsLoader.ItemOptionInfo.SelectedOption.Stock.Status == stockInformation)
            {
                return true;
            }

            return false;
        }

        void OptionsLoader_PropertyChanged(object obj, PropertyChangedEventArgs sender)
        {
            OptionsLoaded(sender);
        }

        public void SetupInitialCell()
        {

            // A null anywhere in this chain counts as not coming soon; a coming-soon item goes
            // straight to notify-me without animation and never gets the add-to-bag title.
            var isComingSoon = Item?.OptionsLoader?.ItemOptionInfo?.IsComingSoon;
            if (isComingSoon.GetValueOrDefault())
            {
                DoNotifyMe(false);
                return;
            }
            Delegate.SetUpTitleForAddToBagButton("ADD TO BAG".Translate().ToUpper());

        }

        public void DidTapAddToBagButton(string addToBagButtonText, string emailEntryText)
        {
            // With no sizes loaded, the tap only starts the load without awaiting it, and
            // OptionsLoaded completes the tap when loading ends.
            if (Item.OptionsLoader.Sizes.Count == 0)
            {
                Item.OptionsLoader.CalledByAddToBag = true;
                Item.OptionsLoader.LoadAvailableOptions(Item.ItemNumber).ConfigureAwait(false);
                return;
            }

            SelectOptionTapped = false;

            // The button text picks the action: submit email, notify me, or otherwise the picker
            // or add to bag.
            if (addToBagButtonText == "SUBMIT EMAIL ADDRESS".Translate().ToUpper())
            {
                DidTapSubmitEmailAddress(emailEntryText);
                return;
            }

            if (addToBagButtonText == "NOTIFY ME".Translate().ToUpper())
            {
                DidTapNotifyMe(emailEntryText);
                return;
            }

            // If the user has not selected a size so show the picker
            if (Item.SelectedOptionCode() == "-1")
            {
                Delegate.ShowPicker();
                return;
            }

            // If we get here then a size / option has been selected - so we are good to add it
            Delegate.DoAddToBag();
        }

        private void DidTapSubmitEmailAddress(string emailEntryText)
        {
            // An empty or invalid address makes the delegate report the failure, and nothing is
            // sent.
            if (emailEntryText == string.Empty ||
               !emailValidationProvider.ValidateEmailAddress(emailEntryText))
            {
                Delegate.SubmitEmailAddressFailed();
                return;
            }

            RequestNotifyMe(emailEntryText);
        }

        private void RequestNotifyMe(string emailEntryText)
        {
            // The thank-you is shown before sending; a stored session address wins, so the typed
            // text is used only when the session address is null or empty.
            Delegate.ShowThankYouMessage(true);

            var notificationEmail = string.IsNullOrEmpty(clientSession.NotificationEmailAddress) ? emailEntryText : clientSession.NotificationEmailAddress;
            FavouritesDataContext.SendNotifyMeNotification(notificationEmail, Item.ItemNumber, Item.OptionsLoader.ItemOptionInfo.SelectedOption.OptionNumber);
        }

        private void DidTapNotifyMe(string emailEntryText)
        {
            // With a session address the request goes out at once using it; otherwise the row
            // first asks for an address.
            if (!string.IsNullOrEmpty(clientSession.NotificationEmailAddress))
            {
                RequestNotifyMe(emailEntryText);
                return;
            }

            Delegate.ShowSubmitEmailAddress();
        }

        private void OptionsLoaded(PropertyChangedEventArgs sender)
        {
            // Only the loading flag turning false counts; other property changes on the loader are
            // ignored.
            if (sender.PropertyName == "_availableOptionsLoading" &&
               Item.OptionsLoader.AvailableOptionsLoading == false)
            {
                SelectOptionTapped = false;
                // After a load started by the add-to-bag button, no selection ("-1") opens the
                // picker and a selection continues the add; a load started elsewhere just opens
                // the picker.
                if (Item.OptionsLoader.CalledByAddToBag)
                {
                    {
                        if (Item.SelectedOptionCode() == "-1")
                        {
                            Delegate.ShowPicker();
                            return;
                        }
                    }
                    HandleAddToBagAfterLoadingOptions();
                    return;
                }

                Delegate.ShowPicker();
            }
        }

        private void HandleAddToBagAfterLoadingOptions()
        {
            // Looks up the option matching the item's saved OptionCode; if none matches, nothing
            // further happens.
            var option = Item.OptionsLoader.DetailsForOptionCode(Item.OptionCode);
            if (option != null)
            {
                Item.OptionsLoader.ItemOptionInfo.SelectedOption = option;

                Delegate.UpdateSelectedOptionSize(option.Name);

                // An option that is neither in stock nor coming soon with the NotifyMe feature on
                // is selected but not added.
                if (option.Stock.Status == "InStock")
                {
                    Delegate.DoAddToBag();
                }
                else if (Item.OptionsLoader.ItemOptionInfo.IsComingSoon &&
                        clientSession.FeatureEnabled("NotifyMe"))
                {
                    DoNotifyMe(true);
                }
            }
        }

        public void DoNotifyMe(bool animate)
        {
            // An item and option that were already notified show the thank-you state instead of
            // the notify-me options.
            if (FavouritesDataContext.IsItemNotified(Item?.ItemNumber, Item?.OptionsLoader?.ItemOptionInfo?.SelectedOption?.OptionNumber))
            {
                Delegate.ShowThankYouMessage(false);
                return;
            }
            Delegate.ShowNotifyMeOptions(animate);
        }
    }
}
