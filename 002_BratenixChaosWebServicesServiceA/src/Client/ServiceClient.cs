/*
 * A thin subclass that passes its base URI, authentication, circuit breaker and log context
 * unchanged to HttpServiceClient, adding no members of its own.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client
{
    using System;
    using Bratenix.Common.ServiceClient.Authentication;
    using Bratenix.Common.ServiceClient.CircuitBreakers;
    using Bratenix.Common.ServiceClient.Clients;
    using Logging;

    internal class ServiceClient : HttpServiceClient
    {
        public ServiceClient(Uri baseUri, IAuthentication authentication, HttpClientCircuitBreaker circuitBreaker, ApiLogContext logContext)
            : base(baseUri, authentication, circuitBreaker, logContext)
        {

        }
    }
}
