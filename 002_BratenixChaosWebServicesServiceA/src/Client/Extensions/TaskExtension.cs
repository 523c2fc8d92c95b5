/*
 * Blocks on a task like the matching Task.Wait overloads, with or without a timeout or
 * cancellation token. When the task fails, the caller gets the single underlying exception instead
 * of the AggregateException wrapper, if flattening leaves exactly one. Each overload sends its
 * AggregateException to one shared handler. The timeout overloads ignore the bool returned by
 * Wait, so an elapsed timeout just returns without telling the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Extensions
{
    public static class TaskExtension
    {
        public static void WaitEx(this Task task)
        {
            try
            {
                task.Wait();
            }
            catch (AggregateException ex)
            {
                HandleAggregateException(ex);
            }
        }

        public static void WaitEx(this Task task, CancellationToken cancellationToken)
        {
            try
            {
                // A cancelled token makes Wait throw OperationCanceledException, which this catch
                // does not match, so it reaches the caller unchanged.
                task.Wait(cancellationToken);
            }
            catch (AggregateException ex)
            {
                HandleAggregateException(ex);
            }
        }

        public static void WaitEx(this Task task, int millisecondsTimeout)
        {
            try
            {
                task.Wait(millisecondsTimeout);
            }
            catch (AggregateException ex)
            {
                HandleAggregateException(ex);
            }
        }

        public static void WaitEx(this Task task, int millisecondsTimeout, CancellationToken cancellationToken)
        {
            try
            {
                task.Wait(millisecondsTimeout, cancellationToken);
            }
            catch (AggregateException ex)
            {
                HandleAggregateException(ex);
            }
        }

        public static void WaitEx(this Task task, TimeSpan timeout)
        {
            try
            {
                task.Wait(timeout);
            }
            catch (AggregateException ex)
            {
                HandleAggregateException(ex);
            }
        }
        /// <summary>
        /// Flatten unwraps nested aggregates, so one failure wrapped in two AggregateException
        /// layers still comes out as that single failure.
        /// </summary>
        private static void HandleAggregateException(AggregateException ex)
        {
            var innerEx = ex.Flatten().InnerExceptions;
            // With zero or several inner exceptions the aggregate itself is thrown.
            if (innerEx != null && innerEx.Count == 1)
                throw innerEx[0];
            throw ex;
        }
    }
}
