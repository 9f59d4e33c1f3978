/*
 * Message carrying a selected favourite. FromSpreads is not a constructor argument, so it stays
 * false unless set afterwards.
 */
using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class FavouriteSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public Favourite SelectedFavourite { get; set; }

        public bool FromSpreads { get; set; }

        public FavouriteSelectedMessage(Favourite selectedFavourite)
        {
            this.SelectedFavourite = selectedFavourite;
        }
    }
}
