using System;
using System.Diagnostics;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;

namespace TelmeZo
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets the task run on without being awaited. A failure is handed to
        /// <paramref name="onException"/> (and written to the debug output with the caller's
        /// name) instead of being lost or thrown.
        /// </summary>
        public static async void FireAndForget(this Task task, Action<Exception> onException = null, string callerName = null)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Debug.WriteLine($"{callerName ?? nameof(FireAndForget)}: {e}");
                onException?.Invoke(e);
            }
        }

        /// <summary>
        /// Awaits the task and swallows its failure; see <see cref="TaskRunner.RunSafe(Task)"/>.
        /// </summary>
        public static Task RunSafe(this Task task)
        {
            return TaskRunner.RunSafe(task);
        }

        /// <summary>
        /// The task's result, or default(T) when it faults or is cancelled.
        /// </summary>
        public static Task<T> RunSafe<T>(this Task<T> task)
        {
            return TaskRunner.RunSafe(task);
        }
    }
}
