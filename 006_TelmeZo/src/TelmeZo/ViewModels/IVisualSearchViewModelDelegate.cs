/*
 * Receives the outcome of a visual search: result strings together with the searched image bytes,
 * or an error message.
 */
namespace TelmeZo.ViewModels
{
    public interface IVisualSearchViewModelDelegate
    {
        void DidLoadResults(string[] results, byte[] fromImage);
        void DidFailSearchWithError(string error);
    }
}
