/*
 * Declares a parameterless void delegate, so handlers receive no data.
 */
namespace TelmeZo.Models
{
    public delegate void InitCompleteHandler();
}
