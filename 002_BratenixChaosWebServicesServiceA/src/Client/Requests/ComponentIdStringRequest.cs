namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Model.Component;
    using Bratenix.Common.Serialization.Json;
    using Bratenix.Common.ServiceClient.Requests;
    using ComponentService.Controllers.Component.Assemblers;
    using Contract.Transfer.Component;

    /// <summary>
    /// Defines the <see cref="ComponentIdStringRequest" />.
    /// </summary>
    internal class ComponentIdStringRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "component/componentstring";

        /// <summary>
        /// Defines the _componentIdPartsParameter.
        /// </summary>
        private readonly IComponentIdPartsParameters _componentIdPartsParameter;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentIdStringRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="componentIdParameters">The component id parameters.</param>
        public ComponentIdStringRequest(Uri baseUri, IComponentIdPartsParameters componentIdParameters)
            : base(baseUri, ControllerRoute, HttpMethod.Post)
        {
            // Only the parameters are stored here; the body is serialized each time Content is
            // read, so later changes to the parameters object show up in the request.
            _componentIdPartsParameter = componentIdParameters;
            // Always marked as having content, so Content is read and serialized whenever the
            // request is sent.
            HasContent = true;
        }

        #endregion

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        public override string Content => NJson.SerializeObject(_componentIdPartsParameter
            .AsDto());

        /// <summary>
        /// Gets a value indicating whether has content.
        /// </summary>
        /// <value>The has content.</value>
        public override bool HasContent { get; }
    }
}
