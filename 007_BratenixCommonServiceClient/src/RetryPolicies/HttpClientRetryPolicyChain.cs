/*
 * Supplies the default retry chain: authentication, transient errors, status codes, then the
 * attempt limit. The order matters because the chain returns the first result that retries or is
 * forced. Each factory call builds new policy instances.
 */
using System;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public class HttpClientRetryPolicyChain
    {
        protected HttpClientRetryPolicyChain()
        {
        }

        public static Func<IRetryPolicy> DefaultFactory
        {
            get
            {
                return () => new RetryPolicyChain(
                    AuthenticationRetryPolicy.DefaultFactory(),
                    TransientErrorRetryPolicy.DefaultFactory(),
                    HttpStatusRetryPolicy.DefaultFactory(),
                    MaxRetryPolicy.DefaultFactory()
                    );
            }
        }
    }
}
