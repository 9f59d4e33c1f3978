/*
 * Adapter operations: add, remove or initialize items.
 */
namespace TelmeZo.Enumerations
{
    public enum AdapterItemFunctions
    {
        Add,
        Remove,
        Initialize
    }
}
