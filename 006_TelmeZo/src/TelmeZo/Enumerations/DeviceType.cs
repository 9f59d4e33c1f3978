/*
 * Separates mobile from tablet devices; Mobile is the default zero value.
 */
namespace TelmeZo.Enumerations
{
    public enum DeviceType
    {
        Mobile,
        Tablet
    }
}
