using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UnitDiscovery2
{
    /// <summary>
    /// Some async probing code
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Given a list of all the ip addresses, process the items in parallel
        /// http://stackoverflow.com/questions/11564506/how-would-i-go-about-explaining-async-await-to-a-net-4-programmer
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="taskSelector">returns a task for a method</param>
        /// <param name="resultProcessor">locked to process 1 result searialized</param>
        /// <returns></returns>
        public static Task ForEachAsync<TSource, TResult>(
            this IEnumerable<TSource> source, 
            Func<TSource, Task<TResult>> taskSelector,
            Action<TSource, TResult> resultProcessor)
        {
            // One semaphore for each call, with a count of 1, so at most one resultProcessor runs
            // at a time while the taskSelector tasks run in parallel.
            SemaphoreSlim oneAtaTime = new SemaphoreSlim(initialCount: 1, maxCount: 1);
            // Every item's task starts at once, with no limit on how many run. Results are handled
            // in completion order, not source order, and the first fault is rethrown when WhenAll
            // ends.
            return Task.WhenAll(
                from item in source
                select ProcessAsync(
                    item, 
                    taskSelector, 
                    resultProcessor,
                    oneAtaTime));
        }

        // Result task, returns a reference to the results wanted
        private static async Task ProcessAsync<TSource, TResult>(
            TSource item, 
            Func<TSource, Task<TResult>> taskSelector, 
            Action<TSource, TResult> resultProcessor, 
            SemaphoreSlim oneAtaTime)
        {
            // The slow work is awaited outside the lock, so only the result step is serialized.
            TResult result = await taskSelector(item);
            await oneAtaTime.WaitAsync();

            // Release is in finally so a throwing processor does not block the remaining items.
            try { resultProcessor(item, result); }
            finally { oneAtaTime.Release(); }
        }

        /// <summary>
        /// nice to have extension
        /// </summary>
        /// <param name="timer"></param>
        public static void Reset(this System.Timers.Timer timer)
        {
            // Stop then Start restarts the full Interval from now; an AutoReset false timer is
            // armed again by this as well.
            timer.Stop();
            timer.Start();
        }
    }
}
