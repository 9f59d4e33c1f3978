/*
 * States of a notify-me form, from the default through validation errors to submitted. The values
 * are implicit and run from 0 to 10.
 */
namespace TelmeZo.Enumerations
{
    public enum NotifyMeUI
    {
        Default,
        WithInvalidEmailError,
        WithSelectSizeError,
        ShownEmail,
        Submitted,
        AlreadyNotifiedSomeone,
        ButtonSelected,
        Error,
        ErrorEmailDidntPassValidation,
        NoActionNeeded,
        SizeRequiredBeforeNotify
    }
}
