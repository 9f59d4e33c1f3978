/*
 * Awaits a task while swallowing cancellation and every other exception, so callers never see a
 * failure thrown. The generic overload returns the task's result, or default(T) when the task
 * fails or is cancelled; for example, a faulted Task<int> yields 0. Callers that need to know
 * about a failure must inspect the task itself afterwards.
 */
using System;
using System.Threading.Tasks;

namespace TelmeZo.Infrastructure
{
    [Obsolete("Use TotalPlatformCommon.Shared.Infrastructure.TaskRunner")]
    public static class TaskRunner
    {
        public static async Task RunSafe(Task task)
        {
            Exception exception = null;
            try
            {
                await task;
            }
            catch (TaskCanceledException)
            {
            }
            catch (AggregateException e)
            {
                Exception ex = e.InnerException;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }

                exception = ex;
            }
            catch (Exception e)
            {
                exception = e;
            }
        }

        public static async Task<T> RunSafe<T>(Task<T> task)
        {
            Exception exception = null;
            try
            {
                return await task;
            }
            catch (TaskCanceledException)
            {
            }
            catch (AggregateException e)
            {
                Exception ex = e.InnerException;
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }

                exception = ex;
            }
            catch (Exception e)
            {
                exception = e;
            }

            // Reached after any caught exception, including cancellation.
            return default(T);
        }
    }
}
