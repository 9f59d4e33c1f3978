/*
 * Biometric availability results with explicit values, where Success is zero.
 */
namespace TelmeZo.Enumerations
{
    public enum BiometricStatus
    {
        Success = 0,
        Unavailable = 1,
        LockedOut = 2,
        Unknown = 3,
    }
}
