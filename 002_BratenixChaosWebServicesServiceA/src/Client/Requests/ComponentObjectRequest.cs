namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Requests;

    /// <summary>
    /// Defines the <see cref="ComponentObjectRequest" />.
    /// </summary>
    internal class ComponentObjectRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "object";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="method">The method.</param>
        protected ComponentObjectRequest(Uri baseUri, HttpMethod method)
            : base(baseUri, method)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="action">The action.</param>
        /// <param name="method">The method.</param>
        public ComponentObjectRequest(Uri baseUri, string action, HttpMethod method)
            : base(baseUri, ControllerRoute, action, method)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="id">The id.</param>
        /// <param name="action">The action.</param>
        /// <param name="method">The method.</param>
        public ComponentObjectRequest(Uri baseUri, string id, string action, HttpMethod method)
            : base(baseUri, ControllerRoute, id, action, method)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="id">The id.</param>
        /// <param name="action">The action.</param>
        /// <param name="method">The method.</param>
        /// <param name="routeParameters">The route parameters.</param>
        public ComponentObjectRequest(Uri baseUri, string id, string action, HttpMethod method, params string[] routeParameters)
            : base(baseUri, ControllerRoute, id, action, method, routeParameters)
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
