/*
 * Kinds of alert, from sign-in prompts and a full favourites list to errors.
 */
using Android.App;

namespace TelmeZo.Enumerations
{
    public enum AlertType
    {
        SignInRegister,
        FavouritesFull,
        Error,
        ProcessDeletingSelectedItems
    }
}
