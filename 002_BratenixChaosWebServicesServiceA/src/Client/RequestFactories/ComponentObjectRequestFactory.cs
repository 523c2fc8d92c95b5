using System;
using System.Net.Http;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    /// <summary>
    /// RequestFactory class
    /// Provides factory methods to create requests etc.
    /// 
    /// Implements <see cref="RequestFactory" /> which in turn implements <see cref="IRequestFactory" />.
    /// </summary>
    internal class ComponentObjectRequestFactory : RequestFactory
    {
        /// <summary>
        /// This string is used as the path action and as the query parameter name in the access
        /// request.
        /// </summary>
        private const string AccessAction = "access";
        private const string ConstructionIdAction = "constructionid";

        public ComponentObjectRequestFactory(Uri baseUri): base(baseUri, "1")
        { }

        /// <summary>
        /// Returns a request object of type <see cref="ComponentObjectRequest" />
        /// </summary>
        /// <param name="permission">A permission.</param>
        /// <param name="objectName">An object name.</param>
        /// <param name="objectDescription">An object description.</param>
        /// <param name="lan">An optional language code.</param>
        /// <returns>
        /// A request object of type <see cref="ComponentObjectRequest" />
        /// </returns>
        public ComponentObjectRequest CreateGetRequest(Permission permission, string lan, string objectName, 
                                                       string objectDescription)
        {
            // The permission goes into the path as its short numeric value.
            var request = new ComponentObjectRequest(BaseUri, ((short)permission).ToString(), HttpMethod.Get);

            if (!string.IsNullOrEmpty(lan))
            {
                request.Parameters.Add(new QueryParameter("lan", lan));
            }

            // The query key is "object", not "objectname"; only the parameter name differs from
            // the argument name.
            if (!string.IsNullOrEmpty(objectName))
            {
                request.Parameters.Add(new QueryParameter("object", objectName));
            }
            if (!string.IsNullOrEmpty(objectDescription))
            {
                request.Parameters.Add(new QueryParameter("objectdescription", objectDescription));
            }

            return request;
        }

        /// <summary>
        /// Returns a request object of type <see cref="ComponentObjectRequest" />
        /// </summary>
        /// <param name="objectId">A comonent object id.</param>
        /// <param name="access">An access.</param>
        /// <returns>
        /// A request object of type <see cref="ComponentObjectRequest" />
        /// </returns>
        public ComponentObjectRequest CreateHasAccessRequest(int objectId, Access access)
        {
            // The access value is sent as a long, so it keeps its full numeric range when written
            // into the query.
            var request = new ComponentObjectRequest(BaseUri, objectId.ToString(), AccessAction, HttpMethod.Get);
            request.Parameters.Add(new QueryParameter(AccessAction, ((long)access).ToString()));

            return request;
        }

        /// <summary>
        /// Creates the get construction ids request.
        /// </summary>
        /// <param name="objectId">The comonent object id.</param>
        /// <param name="area">An area identifier to filter the constructionId result by area.</param>
        /// <param name="constructionId">An optional constructionId to check if it exists for the specified object id and area.</param>
        /// <returns></returns>
        public ComponentObjectRequest CreateGetConstructionIdsRequest(int objectId, string area, string constructionId = null)
        {
            // A null or empty construction id picks the constructor without it, so the request
            // lists the object's construction ids instead of checking a single one.
            return string.IsNullOrEmpty(constructionId)
                       ? new ComponentObjectRequest(BaseUri, objectId.ToString(), ConstructionIdAction, HttpMethod.Get, area)
                       : new ComponentObjectRequest(BaseUri, objectId.ToString(), ConstructionIdAction, HttpMethod.Get, area, constructionId);
        }
    }
}
