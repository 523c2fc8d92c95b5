namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Globalization;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Query;
    using Bratenix.Common.ServiceClient.Requests;
    using Model.Component;

    /// <summary>
    /// Defines the <see cref="ComponentUpdatePositionRequest" />.
    /// </summary>
    internal class ComponentUpdatePositionRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "component";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentUpdatePositionRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        /// <param name="component">The component.</param>
        /// <param name="method">The method.</param>
        public ComponentUpdatePositionRequest(Uri baseUri, IComponent component, HttpMethod method)
            : base(baseUri, ControllerRoute, component.Parent.Id.ToString(), component.Id.ToString(), method)
        {
            // North
            Parameters.Add(new QueryParameter("north", component.Metadata.X.ToString("F3", CultureInfo.InvariantCulture))); 

            // East
            Parameters.Add(new QueryParameter("east", component.Metadata.Y.ToString("F3", CultureInfo.InvariantCulture)));

            // Height
            Parameters.Add(new QueryParameter("height", component.Metadata.Z.ToString("F3", CultureInfo.InvariantCulture)));
            
            // North end
            if (Math.Abs(component.Metadata.SlutX) >= 0.001)
                Parameters.Add(new QueryParameter("northend", component.Metadata.SlutX.ToString("F3", CultureInfo.InvariantCulture)));
            
            // East end
            if (Math.Abs(component.Metadata.SlutY) >= 0.001)
                Parameters.Add(new QueryParameter("eastend", component.Metadata.SlutY.ToString("F3", CultureInfo.InvariantCulture)));

            // Height end
            if (Math.Abs(component.Metadata.SlutZ) >= 0.001)
                Parameters.Add(new QueryParameter("heightend", component.Metadata.SlutZ.ToString("F3", CultureInfo.InvariantCulture)));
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
