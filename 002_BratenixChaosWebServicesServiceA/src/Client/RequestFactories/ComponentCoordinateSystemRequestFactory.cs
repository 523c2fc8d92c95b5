namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    using System;
    using System.Net.Http;
    using Requests;

    /// <summary>
    /// Defines the <see cref="ComponentCoordinateSystemRequestFactory" />.
    /// </summary>
    internal class ComponentCoordinateSystemRequestFactory : RequestFactory
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCoordinateSystemRequestFactory"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        public ComponentCoordinateSystemRequestFactory(Uri baseUri)
            : base(baseUri, "1")
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the get request.
        /// </summary>
        /// <returns>The <see cref="ComponentCoordinateSystemRequest"/>.</returns>
        public ComponentCoordinateSystemRequest CreateGetRequest()
        {
            // An empty action gives just the "coordinatesystem" route, with no id and no query
            // parameters.
            return new ComponentCoordinateSystemRequest(BaseUri, string.Empty, HttpMethod.Get);
        }

        #endregion
    }
}
