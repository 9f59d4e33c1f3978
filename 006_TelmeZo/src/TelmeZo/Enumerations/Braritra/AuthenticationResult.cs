/*
 * Lists the possible results of an authentication attempt, from authenticated to no result.
 */
namespace TelmeZo.Enumerations.Braritra
{
    public enum AuthenticationResult
    {
        Authenticated,
        NotAuthenticated,
        UnableToAuthenticate,
        Abandoned,
        NoResult,
        ResponseNotRecognised
    }
}
