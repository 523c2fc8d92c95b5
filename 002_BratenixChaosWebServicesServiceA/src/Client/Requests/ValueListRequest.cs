namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Requests;

    /// <summary>
    /// Defines the <see cref="ValueListRequest" />.
    /// </summary>
    internal class ValueListRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "vl";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueListRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="method">The method.</param>
        protected ValueListRequest(Uri baseUri, HttpMethod method)
            : base(baseUri, method)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueListRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="action">The action.</param>
        /// <param name="method">The method.</param>
        public ValueListRequest(Uri baseUri, string action, HttpMethod method)
            : base(baseUri, ControllerRoute, action, method)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueListRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="id">The id.</param>
        /// <param name="action">The action.</param>
        /// <param name="method">The method.</param>
        protected ValueListRequest(Uri baseUri, string id, string action, HttpMethod method)
            : base(baseUri, ControllerRoute, id, action, method)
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
