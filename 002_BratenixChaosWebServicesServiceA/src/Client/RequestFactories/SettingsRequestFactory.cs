using System;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    /// <summary>
    /// RequestFactory class
    /// Provides factory methods to create requests etc.
    /// 
    /// Implements <see cref="RequestFactory" /> which in turn implements <see cref="IRequestFactory" />.
    /// </summary>
    internal class SettingsRequestFactory : RequestFactory
    {
        /// <summary>
        /// Both settings requests take only the versioned base URI and add no parameters.
        /// </summary>
        public SettingsRequestFactory(Uri baseUri): base(baseUri, "1")
        { }

        /// <summary>
        /// Creates the get authentication request.
        /// </summary>
        /// <returns>A request object of type <see cref="SettingsAuthRequest" /></returns>
        public SettingsAuthRequest CreateGetAuthRequest()
        {
            // The request takes only the base URI, so there is nothing to validate and each call
            // returns a new instance.
            return new SettingsAuthRequest(BaseUri);
        }

        /// <summary>
        /// Creates the get service request.
        /// </summary>
        /// <returns>A request object of type <see cref="SettingsServiceRequest" /></returns>
        public SettingsServiceRequest CreateGetServiceRequest()
        {
            return new SettingsServiceRequest(BaseUri);
        }
    }
}
