/*
 * Two option kinds: Availability, which is zero and the default, and Sort.
 */
namespace TelmeZo.Enumerations
{
    public enum SBCOptionsType
    {
        Availability,
        Sort
    }
}
