/*
 * Stock states; Delayed, not Default, is value zero and the unset default.
 */
namespace TelmeZo.Enumerations
{
    public enum StockStatus
    {
        Delayed,
        SoldOut,
        Default
    }
}
