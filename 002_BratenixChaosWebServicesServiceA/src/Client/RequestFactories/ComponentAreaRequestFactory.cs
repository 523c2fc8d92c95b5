namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    using System;
    using System.Net.Http;
    using Requests;
    using Bratenix.Common.ServiceClient.Query;

    /// <summary>
    /// Defines the <see cref="ComponentAreaRequestFactory" />.
    /// </summary>
    internal class ComponentAreaRequestFactory : RequestFactory
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentAreaRequestFactory"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        public ComponentAreaRequestFactory(Uri baseUri)
            : base(baseUri, "1")
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the get request.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <param name="area">A value indicating whether area.</param>
        /// <param name="areaDescription">The area description.</param>
        /// <param name="onlyInUse">A value indicating whether only in use.</param>
        /// <returns>The <see cref="ComponentAreaRequest"/>.</returns>
        public ComponentAreaRequest CreateGetRequest(int objectId, string area, string areaDescription, bool onlyInUse)
        {
            // The object id forms the route segment after "area", with no action segment.
            ComponentAreaRequest request = new ComponentAreaRequest(BaseUri, objectId.ToString(), HttpMethod.Get);

            // Optional filters are added only when given; a null or empty string adds no query
            // parameter.
            if (!string.IsNullOrEmpty(area))
                request.Parameters.Add(new QueryParameter("area", area));

            if (!string.IsNullOrEmpty(areaDescription))
                request.Parameters.Add(new QueryParameter("areadescription", areaDescription));

            // The flag is sent only when true, as "onlyinuse=1"; false leaves the parameter out
            // entirely.
            if (onlyInUse)
                request.Parameters.Add(new QueryParameter("onlyinuse", "1"));

            return request;
        }

        #endregion
    }
}
