/*
 * Holds the decision a retry policy returns; the default value has every flag false and a zero
 * backoff. Force marks the decision as final for RetryPolicyChain, which is what separates
 * ForcedNoRetry from NoRetry.
 */
using System;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public struct RetryPolicyResult
    {
        public TimeSpan Backoff;
        public bool Force;
        public bool Retry;
        public bool RefreshAuthentication;

        public static RetryPolicyResult NoRetry
        {
            get { return new RetryPolicyResult() { Retry = false, Force = false }; }
        }

        public static RetryPolicyResult ForcedNoRetry
        {
            get { return new RetryPolicyResult() { Retry = false, Force = true }; }
        }
    }
}
