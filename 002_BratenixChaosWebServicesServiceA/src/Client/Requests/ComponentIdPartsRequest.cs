namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Requests;

    /// <summary>
    /// Defines the <see cref="ComponentIdPartsRequest" />.
    /// </summary>
    internal class ComponentIdPartsRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "component/componentparts";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentIdPartsRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="componentIdString">The component id string.</param>
        public ComponentIdPartsRequest(Uri baseUri, string componentIdString)
            : base(baseUri, ControllerRoute, HttpMethod.Post)
        {
            // The id string is sent as the raw request body, unchanged, to the component parts
            // route.
            Content = componentIdString;

            // Always marked as having content, even when the id string is null or empty.
            HasContent = true;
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
