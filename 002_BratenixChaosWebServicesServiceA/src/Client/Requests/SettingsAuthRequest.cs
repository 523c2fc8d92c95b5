namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    using System;
    using System.Net.Http;
    using Bratenix.Common.ServiceClient.Query;
    using Bratenix.Common.ServiceClient.Requests;


    /// <summary>
    /// Defines the <see cref="SettingsAuthRequest" />.
    /// </summary>
    internal class SettingsAuthRequest : Request
    {
        #region Fields

        /// <summary>
        /// Defines the ControllerRoute.
        /// </summary>
        private const string ControllerRoute = "settings/auth";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsAuthRequest"/> class.
        /// </summary>
        /// <param name="baseUri">The base uri.</param>
        public SettingsAuthRequest(Uri baseUri)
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
