/*
 * Lets callers record that a request failed; the call carries no detail.
 */
namespace TelmeZo.Services.Interfaces
{
    public interface IRequestErrorTracker
    {
        void SetFailedRequest();
    }
}
