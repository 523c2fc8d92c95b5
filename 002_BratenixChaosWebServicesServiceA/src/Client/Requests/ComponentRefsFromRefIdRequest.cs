namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Requests;

    /// <summary>
    /// Defines the <see cref="ComponentRefsFromRefIdRequest" />.
    /// </summary>
    internal class ComponentRefsFromRefIdRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "component/reference";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentRefsFromRefIdRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="referenceId">The reference id.</param>
        /// <param name="method">The method.</param>
        public ComponentRefsFromRefIdRequest(Uri baseUri, string referenceId, HttpMethod method)
            : base(baseUri, ControllerRoute, method)
        {

        }

        #endregion

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        public override string Content { get; }

        /// <summary>
        /// Gets a value indicating whether has content.
        /// </summary>
        /// <value>The has content.</value>
        public override bool HasContent { get; }
    }
}
