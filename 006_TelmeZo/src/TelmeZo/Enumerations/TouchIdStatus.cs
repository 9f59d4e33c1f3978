/*
 * NotSet is minus one, so the default zero reads as Disabled, not NotSet.
 */
namespace TelmeZo.Enumerations
{
    public enum TouchIdStatus
    {
        NotSet = -1,
        Disabled = 0,
        Enabled = 1
    }
}
