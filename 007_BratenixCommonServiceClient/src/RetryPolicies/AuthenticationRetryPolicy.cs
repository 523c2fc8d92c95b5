/*
 * Retry policy that reacts only to 401 Unauthorized. For a 401 it asks for an immediate retry
 * after refreshing authentication and marks the result forced, so a chain stops there. Any other
 * response, and every exception, gives an unforced no-retry, which leaves the decision to later
 * policies.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public class AuthenticationRetryPolicy : IRetryPolicy
    {
        public static Func<IRetryPolicy> DefaultFactory { get { return () => new AuthenticationRetryPolicy(); } }

        /// <summary>
        /// numberOfCalls is not checked, so a 401 is answered with a retry on every call.
        /// </summary>
        public RetryPolicyResult Retry(HttpResponseMessage response, int numberOfCalls)
        {
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    return new RetryPolicyResult()
                    {
                        Retry = true,
                        RefreshAuthentication = true,
                        Backoff = TimeSpan.Zero,
                        Force = true
                    };
            }
            return new RetryPolicyResult()
            {
                Force = false,
                Retry = false
            };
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
