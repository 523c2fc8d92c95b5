using System;
using System.Net.Http;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    /// <summary>
    /// RequestFactory class
    /// Provides factory methods to create requests etc.
    /// 
    /// Implements <see cref="RequestFactory" /> which in turn implements <see cref="IRequestFactory" />.
    /// </summary>
    internal class ComponentTypeRequestFactory : RequestFactory
    {
        /// <summary>
        /// The version "1" is combined onto the base URI, so every request from this factory is
        /// built against the versioned base.
        /// </summary>
        public ComponentTypeRequestFactory(Uri baseUri)
            : base(baseUri, "1")
        { }

        /// <summary>
        /// Returns a request object of type <see cref="ComponentTypeRequest" />
        /// </summary>
        /// <param name="nameStdId">A name std id.</param>
        /// <param name="mainSystem">A main system.</param>
        /// <param name="subSystem">A sub system.</param>
        /// <param name="ktype">A k-Type.</param>
        /// <param name="ktypeDescription">A k-Type description.</param>
        /// <param name="objectId">An optional object id.</param>
        /// <param name="area">An optional area.</param>
        /// <param name="location">An optional location.</param>
        /// <returns>
        /// A request object of type <see cref="ComponentTypeRequest" />
        /// </returns>
        public ComponentTypeRequest CreateGetRequest(int nameStdId, string mainSystem, string subSystem, string ktype, 
                                                     string ktypeDescription, int? objectId, string area, 
                                                     string location)
        {
            // The name std id is the path segment and is required; every other filter is optional
            // and is appended as a query parameter only when set.
            var request = new ComponentTypeRequest(BaseUri, nameStdId.ToString(), HttpMethod.Get);

            // Null and empty strings are treated alike, so passing "" leaves the filter out rather
            // than sending an empty value.
            if (!string.IsNullOrEmpty(mainSystem))
            {
                request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
            }

            if (!string.IsNullOrEmpty(subSystem))
            {
                request.Parameters.Add(new QueryParameter("subsystem", subSystem));
            }

            if (!string.IsNullOrEmpty(ktype))
            {
                request.Parameters.Add(new QueryParameter("ktype", ktype));
            }

            if (!string.IsNullOrEmpty(ktypeDescription))
            {
                request.Parameters.Add(new QueryParameter("ktypedescription", ktypeDescription));
            }

            // An object id of zero is still sent; only a null leaves the filter out.
            if (objectId != null)
            {
                request.Parameters.Add(new QueryParameter("objectid", objectId.Value.ToString()));
            }

            if (!string.IsNullOrEmpty(area))
            {
                request.Parameters.Add(new QueryParameter("area", area));
            }

            if (!string.IsNullOrEmpty(location))
            {
                request.Parameters.Add(new QueryParameter("location", location));
            }

            return request;
        }
    }
}
