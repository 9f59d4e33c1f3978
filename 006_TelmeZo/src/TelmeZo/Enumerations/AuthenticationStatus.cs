/*
 * Authentication outcomes; values 0 to 3 mirror BiometricStatus, and Cancel adds 4.
 */
namespace TelmeZo.Enumerations
{
    public enum AuthenticationStatus
    {
        Success = 0,
        Unavailable = 1,
        LockedOut = 2,
        Unknown = 3,
        Cancel = 4,
    }
}
