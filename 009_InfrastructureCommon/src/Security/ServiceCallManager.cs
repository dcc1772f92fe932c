/*
 * Runs a service call and retries when the failure, or its direct inner exception, is a
 * channel-termination, endpoint-not-found, server-too-busy or timeout exception. Both overloads
 * make up to nine guarded attempts with a growing pause, then one final unguarded attempt whose
 * exception reaches the caller. Any other exception is rethrown at once.
 */
using System;
using System.ServiceModel;
using System.Threading;

namespace Infrastructure.Common.Security
{
    using Exception = System.Exception;
    using Thread = System.Threading.Thread;
    public static class ServiceCallManager
    {
        private const int MaxTry = 10;
        private const int RetryDelayInMs = 100;

        public static TResult ExecuteWithRetry<TResult>(Func<TResult> func)
        {
            var i = 1;
            // Attempts 1 to 9 sleep 100, 200, up to 900 ms after a transient failure, 4.5 s in
            // all, before the tenth attempt after the loop.
            for (; i < MaxTry; i++)
            {
                try
                {
                    return func();
                }
                catch (Exception ex)
                {
                    if (!IsTemporaryNetworkIssue(ex))
                    {
                        // The bare throw keeps the original stack trace.
                        throw;
                    }

                    Thread.Sleep(RetryDelayInMs * i);
                }
            }

            // The tenth attempt sits outside the try, so any failure here propagates.
            return func();
        }

        public static void ExecuteWithRetry(Action func)
        {
            var i = 1;
            for (; i < MaxTry; i++)
            {
                try
                {
                    func();
                    return;
                }
                catch (Exception ex)
                {
                    if (!IsTemporaryNetworkIssue(ex))
                    {
                        throw;
                    }
                    Thread.Sleep(RetryDelayInMs * i);
                }
            }

            func();
        }

        private static bool IsTemporaryNetworkIssue(Exception ex)
        {
            // Only the exception and its immediate InnerException are inspected; a transient type
            // nested deeper counts as permanent.
            return ex is ChannelTerminatedException || 
                ex.InnerException is ChannelTerminatedException || 
                ex is EndpointNotFoundException ||
                ex.InnerException is EndpointNotFoundException || 
                ex is ServerTooBusyException || 
                ex.InnerException is ServerTooBusyException || 
                ex is TimeoutException || 
                ex.InnerException is TimeoutException;
        }
    }
}
