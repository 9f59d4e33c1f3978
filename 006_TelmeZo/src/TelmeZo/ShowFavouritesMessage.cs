/*
 * An empty class that carries no data and is built with no arguments.
 */
using TinyMessenger;

namespace TelmeZo
{
    public class ShowFavouritesMessage
    {
        public ShowFavouritesMessage()
        {
        }
    }
}
