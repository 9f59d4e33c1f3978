/*
 * Supplies the text and actions for the onboarding prompt. The two fixed lines are joined with a
 * newline, and their lengths let a caller locate each line within the combined text. Tapping for
 * hints publishes a help-popover message carrying the help image address and then asks the view
 * delegate to close. Tapping close only closes.
 */
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Enumerations;

namespace TelmeZo.ViewModels
{
    public class OnBoardingViewModel
    {
        readonly IOnBoardView _viewDelegate;
        readonly string onBoardingLineTwo = "VIEW OUR GETTING STARTED HINTS AND TIPS";
        readonly string onBoardingLineOne = "NEED HELP USING THIS APP?"; 
        public string OnBoardingHighlightedtext = "GETTING STARTED";
        public string helpURL = "http://www.shop.example/content/common/items/default/" +
            "default/sitemaps/X56/storefronts/getting-started/1/getting-started.jpg";

        public OnBoardingViewModel(IOnBoardView viewDelegate)
        {
            _viewDelegate = viewDelegate;
        }

        public string OnBoardingText()
        {
            // Line one fills indices 0 to LineOneLength-1, and line two starts after the newline.
            // Here line one is 25 characters long, so line two begins at index 26.
            return onBoardingLineOne + "\n" + onBoardingLineTwo;
        }

        public int LineOneLength()
        {
            return onBoardingLineOne.Length;
        }

        public int LineTwoLength()
        {
            return onBoardingLineTwo.Length;
        }

        public void DidTapForHintsAndTips()
        {
            // Publishes before closing. The publish is not awaited, so the close does not wait on
            // any subscriber.
            MessageHub.Current.PublishAsync(new HelpPopoverItemSelectedMessage(helpURL));
            _viewDelegate.didClose();
        }

        public void DidTapForClose()
        {
            _viewDelegate.didClose();
        }
    }
}
