/*
 * Names the kinds of favourites notification or content to show.
 */
namespace TelmeZo.Enumerations
{
    public enum FavouritesNotificationType
    {
        EmptyFavouritesNotification,
        RemoveItemNotification,
        ExceededNotification,
        SignInNotification,
        FavouritesContent
    }
}
