namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    using System;
    using System.Net.Http;
    using Model.Security;
    using Requests;
    using Bratenix.Common.ServiceClient.Query;

    /// <summary>
    /// Defines the <see cref="ComponentGroupRequestFactory" />.
    /// </summary>
    internal class ComponentGroupRequestFactory : RequestFactory
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentGroupRequestFactory"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        public ComponentGroupRequestFactory(Uri baseUri)
            : base(baseUri, "1")
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the get request.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <param name="permission">The permission.</param>
        /// <returns>The <see cref="ComponentGroupRequest"/>.</returns>
        public ComponentGroupRequest CreateGetRequest(int objectId, Permission permission)
        {
            // The route is "group/{objectId}/{permission}", where the permission is sent as its
            // numeric value. For example, a permission with value 2 on object 15 gives
            // "group/15/2".
            return new ComponentGroupRequest(
                BaseUri, 
                objectId.ToString(),
                ((short)permission).ToString(),
                HttpMethod.Get);
        }

        /// <summary>
        /// Creates the get all request.
        /// </summary>
        /// <param name="objectId">The object id.</param>
        /// <returns>The <see cref="ComponentGroupRequest"/>.</returns>
        public ComponentGroupRequest CreateGetAllRequest(int objectId)
        {
            // Leaving out the permission segment gives "group/{objectId}", which returns all
            // groups for the object.
            return new ComponentGroupRequest(BaseUri, objectId.ToString(), HttpMethod.Get);
        }

        #endregion
    }
}
