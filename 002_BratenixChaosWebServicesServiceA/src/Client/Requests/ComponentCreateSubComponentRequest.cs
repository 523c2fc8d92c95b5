namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Requests;
     
    /// <summary>
    /// Defines the <see cref="ComponentCreateSubComponentRequest" />.
    /// </summary>
    internal class ComponentCreateSubComponentRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "component";

        /// <summary>
        /// Defines the ActionSubComponent.
        /// </summary>
        private const string ActionSubComponent = "subcomponent";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCreateSubComponentRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="componentObjectId">The component object id.</param>
        public ComponentCreateSubComponentRequest(Uri baseUri, string componentObjectId)
            : base(baseUri, ControllerRoute, componentObjectId, ActionSubComponent, HttpMethod.Post)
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
