/*
 * Retry policy that retries any response or exception while fewer than the allowed number of calls
 * have been made, and returns a forced no-retry once the limit is reached.
 */
using System;
using System.Net.Http;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public class MaxRetryPolicy : IRetryPolicy
    {
        private readonly Func<int, double> _backoffAlgorithm;

        private readonly int _maxAttempts;

        private readonly double _maxBackoff;

        /// <summary>
        /// Default backoff starts at 50 ms and doubles with each call, capped at 500 ms: calls 1 to
        /// 4 wait 50, 100, 200 and 400 ms. With a higher limit, call 5 computes 800 ms and is
        /// capped to 500.
        /// </summary>
        public MaxRetryPolicy(int maxAttempts)
            : this(maxAttempts, 500, cc => 50 * Math.Pow(2, (cc - 1)))
        {
        }

        public MaxRetryPolicy(int maxAttempts, double maxBackoffMilliseconds, Func<int, double> backoffAlgorithm)
        {
            if (maxAttempts < 1)
            {
                throw new ArgumentOutOfRangeException("maxAttempts", "Policy must allow at least one attempt");
            }

            _maxAttempts = maxAttempts;
            _maxBackoff = maxBackoffMilliseconds;
            _backoffAlgorithm = backoffAlgorithm;
        }

        public static Func<IRetryPolicy> DefaultFactory { get { return () => new MaxRetryPolicy(5); } }

        public RetryPolicyResult Retry(HttpResponseMessage response, int numberOfCalls)
        {
            return Retry(numberOfCalls);
        }

        public RetryPolicyResult Retry(Exception exception, int numberOfCalls)
        {
            return Retry(numberOfCalls);
        }

        private RetryPolicyResult Retry(int numberOfCalls)
        {
            // With the default limit of 5, calls 1 to 4 retry and call 5 returns ForcedNoRetry,
            // which ends a chain.
            if (numberOfCalls < _maxAttempts)
            {
                return new RetryPolicyResult()
                    {
                        Retry = true,
                        RefreshAuthentication = false,
                        Backoff = TimeSpan.FromMilliseconds(Math.Min(_maxBackoff, _backoffAlgorithm(numberOfCalls)))
                    };
            }
            return RetryPolicyResult.ForcedNoRetry;
        }
    }
}
