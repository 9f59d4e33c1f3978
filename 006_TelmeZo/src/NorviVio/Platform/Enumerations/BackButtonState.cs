/*
 * Three states for a back button: back, close, or hidden.
 */
namespace NorviVio.Platform.Enumerations
{
    public enum BackButtonState
    {
        Back,
        Close,
        Hidden
    }
}
