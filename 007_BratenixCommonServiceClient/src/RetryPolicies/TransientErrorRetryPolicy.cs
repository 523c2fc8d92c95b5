/*
 * Retry policy for the transient statuses 503, 408 and 504. While numberOfCalls is below the
 * limit, it retries after the server's Retry-After delay or a default backoff. Other responses,
 * transient statuses past the limit, and all exceptions give an unforced no-retry, so a chain
 * moves on to later policies.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public class TransientErrorRetryPolicy : IRetryPolicy
    {
        private readonly TimeSpan _defaultBackoff;

        private readonly int _maxAttempts;

        /// <summary>
        /// The default backoff is one second; DefaultFactory allows 10 attempts.
        /// </summary>
        public TransientErrorRetryPolicy(int maxAttempts)
            : this(maxAttempts, TimeSpan.FromSeconds(1))
        {
        }

        public TransientErrorRetryPolicy(int maxAttempts, TimeSpan defaultBackoff)
        {
            if (maxAttempts < 1)
            {
                throw new ArgumentOutOfRangeException("maxAttempts", "Policy must allow at least one attempt");
            }
            if (defaultBackoff < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("defaultBackoff", "Default backoff must not be negative");
            }

            _maxAttempts = maxAttempts;
            _defaultBackoff = defaultBackoff;
        }

        public static Func<IRetryPolicy> DefaultFactory { get { return () => new TransientErrorRetryPolicy(10); } }

        public RetryPolicyResult Retry(HttpResponseMessage response, int numberOfCalls)
        {
            if ((response.StatusCode == HttpStatusCode.ServiceUnavailable ||
                 response.StatusCode == HttpStatusCode.RequestTimeout ||
                 response.StatusCode == HttpStatusCode.GatewayTimeout) &&
                numberOfCalls < _maxAttempts)
            {
                var backoff = _defaultBackoff;
                // Only a non-negative Retry-After given as a delay is used; the date form leaves
                // Delta empty, so the default applies. For example, a 503 with "Retry-After: 30"
                // on call 2 retries after 30 seconds.
                if (response.Headers.RetryAfter != null &&
                    response.Headers.RetryAfter.Delta.HasValue &&
                    response.Headers.RetryAfter.Delta.Value >= TimeSpan.Zero)
                {
                    backoff = response.Headers.RetryAfter.Delta.Value;
                }
                return new RetryPolicyResult()
                {
                    Retry = true,
                    RefreshAuthentication = false,
                    Backoff = backoff,
                };
            }
            // In the default chain, a transient status past the limit falls through to
            // HttpStatusRetryPolicy, which does not list it, and then to MaxRetryPolicy, which
            // forces no retry once numberOfCalls reaches 5.
            return RetryPolicyResult.NoRetry;
        }

        public RetryPolicyResult Retry(Exception exception, int numberOfCalls)
        {
            return new RetryPolicyResult()
            {
                Force = false,
                Retry = false
            };
        }
    }
}
