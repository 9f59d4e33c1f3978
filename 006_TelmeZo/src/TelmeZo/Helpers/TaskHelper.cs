using System.Threading.Tasks;

namespace TelmeZo.Helpers
{
    /// <summary>
    /// Helper class that allows interaction with tasks
    /// </summary>
    public class TaskHelper : ITaskHelper
    {
        /// <summary>
        /// Creates a task that completes after a specified number of milliseconds.
        /// </summary>
        public Task Delay(int millisecondsDelay)
        {
            // Wrapped behind ITaskHelper so waits can be substituted when the caller is tested.
            return Task.Delay(millisecondsDelay);
        }
    }
}
