/*
 * Declares a single awaitable delay, taking its length in milliseconds.
 */
using System.Threading.Tasks;

namespace TelmeZo.Helpers
{
    public interface ITaskHelper
    {
        Task Delay(int millisecondsDelay);
    }
}
