/*
 * Asks its policies in order and returns the first result that either retries or is forced; later
 * policies are not consulted. When no policy decides, the result is a plain no-retry.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public class RetryPolicyChain : IRetryPolicy
    {
        private readonly List<IRetryPolicy> _chain = new List<IRetryPolicy>();

        public RetryPolicyChain(params IRetryPolicy[] policies)
        {
            _chain.AddRange(policies);
        }

        /// <summary>
        /// Returns the chain itself so additions can be chained.
        /// </summary>
        public RetryPolicyChain Add(IRetryPolicy policy)
        {
            _chain.Add(policy);
            return this;
        }

        public RetryPolicyResult Retry(HttpResponseMessage response, int numberOfCalls)
        {
            foreach (var p in _chain)
            {
                var r = p.Retry(response, numberOfCalls);
                // A forced no-retry ends the search as firmly as a retry does, so a policy early
                // in the chain can block retries by later ones.
                if (r.Retry || r.Force)
                {
                    return r;
                }
            }
            return new RetryPolicyResult
            {
                Retry = false
            };
        }

        public RetryPolicyResult Retry(Exception exception, int numberOfCalls)
        {
            foreach (var p in _chain)
            {
                var r = p.Retry(exception, numberOfCalls);
                if (r.Retry || r.Force)
                {
                    return r;
                }
            }
            return new RetryPolicyResult
            {
                Retry = false
            };
        }
    }
}
