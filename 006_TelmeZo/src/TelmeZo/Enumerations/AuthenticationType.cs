/*
 * Kinds of device authentication: none, passcode, TouchId or FaceId.
 */
namespace TelmeZo.Enumerations
{
    public enum AuthenticationType
    {
        None,
        Passcode,
        TouchId,
        FaceId
    }
}
