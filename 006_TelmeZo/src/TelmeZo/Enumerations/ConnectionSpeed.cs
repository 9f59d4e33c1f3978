/*
 * Explicit values 0 to 3 rise with speed, so the values can be compared.
 */
namespace TelmeZo.Enumerations
{
    public enum ConnectionSpeed
    {
        None = 0,
        Slow = 1,
        Normal = 2,
        Fast = 3
    }
}
