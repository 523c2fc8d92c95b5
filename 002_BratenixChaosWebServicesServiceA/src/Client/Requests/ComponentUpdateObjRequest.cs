namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Assemblers;
    using Bratenix.Common.Extensions;
    using Bratenix.Common.Serialization.Json;
    using Model.Component;
    using Bratenix.Common.ServiceClient.Requests;

    /// <summary>
    /// Defines the <see cref="ComponentUpdateObjRequest" />.
    /// </summary>
    internal class ComponentUpdateObjRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "component";

        /// <summary>
        /// Defines the Action.
        /// </summary>
        private const string Action = "obj";

        /// <summary>
        /// Defines the _component.
        /// </summary>
        private readonly IComponent _component;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentUpdateObjRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="component">The component.</param>
        /// <param name="method">The method.</param>
        public ComponentUpdateObjRequest(Uri baseUri, IComponent component, HttpMethod method)
            : base(baseUri, ControllerRoute, Action, method)
        {
            // The component is kept by reference and serialized only when Content is read, so its
            // state at send time is what goes over the wire.
            _component = component;
        }

        #endregion

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        public override string Content => _component.IsNull() 
            ? string.Empty
            : NJson.SerializeObject(_component
                                .AsDto());

        /// <summary>
        /// Gets a value indicating whether has content.
        /// </summary>
        /// <value>The has content.</value>
        public override bool HasContent => _component != null;
    }
}
