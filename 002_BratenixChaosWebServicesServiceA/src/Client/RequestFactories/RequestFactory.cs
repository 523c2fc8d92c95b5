/*
 * Base for the request factories: it keeps the service root, with an API version segment appended
 * when one is given.
 */
using System;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Common.Extensions;
using Bratenix.Common.ServiceClient.Requests;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    /// <summary>
    /// Implements <see cref="IRequestFactory" />.
    /// </summary>
    internal abstract class RequestFactory : IRequestFactory
    {
        /// <summary>
        /// Get the base uri
        /// </summary>
        public Uri BaseUri { get; }

        protected RequestFactory(Uri baseUri, string version)
        {
            // With version "1", the root is combined with "1"; a null or empty version keeps
            // baseUri unchanged, and a null baseUri yields null.
            BaseUri = string.IsNullOrEmpty(version)
                ? baseUri
                : baseUri?.Combine(version);
        }
    }
}
