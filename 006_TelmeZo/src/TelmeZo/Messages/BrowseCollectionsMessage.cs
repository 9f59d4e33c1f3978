/*
 * Message carrying a navigation page and a spread-carousel view model. The constructor takes
 * neither, so both are assigned after construction.
 */
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class BrowseCollectionsMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public NavigationPage CurrentPage { get; set; }

        public SpreadCarouselViewModel SpreadCarouselVM;

        public BrowseCollectionsMessage()
        {
        }
    }
}
