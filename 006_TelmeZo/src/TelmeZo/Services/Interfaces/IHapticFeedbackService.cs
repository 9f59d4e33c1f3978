/*
 * Declares a single Pulse call with no arguments or result.
 */
namespace TelmeZo.Services.Interfaces
{
    public interface IHapticFeedbackService
    {
        void Pulse();
    }
}
