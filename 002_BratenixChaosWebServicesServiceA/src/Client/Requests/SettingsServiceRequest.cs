namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Query;
    using Bratenix.Common.ServiceClient.Requests;


    /// <summary>
    /// Defines the <see cref="SettingsServiceRequest" />.
    /// </summary>
    internal class SettingsServiceRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "settings/service";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsServiceRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        public SettingsServiceRequest(Uri baseUri)
            : base(baseUri, ControllerRoute, HttpMethod.Get)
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
