using System;
using System.Net.Http;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
    /// <summary>
    /// RequestFactory class
    /// Provides factory methods to create requests etc.
    /// 
    /// Implements the <see cref="RequestFactory" />
    /// </summary>
    internal class ValueListRequestFactory : RequestFactory
    {
        public ValueListRequestFactory(Uri baseUri)
            : base(baseUri, "1")
        { }

        /// <summary>
        /// Returns a request object of type <see cref="ValueListRequest" />
        /// </summary>
        /// <param name="valueList">A value list ID.</param>
        /// <param name="lan">An optional language code.</param>
        /// <returns>
        /// A request object of type <see cref="ValueListRequest" />
        /// </returns>
        public ValueListRequest CreateGetRequest(ValueList valueList, string lan)
        {
            // The enum is cast to short, so the path carries its numeric value rather than its
            // name.
            var request = new ValueListRequest(BaseUri, ((short)valueList).ToString(), HttpMethod.Get);

            // An empty or null language code leaves the parameter out.
            if (!string.IsNullOrEmpty(lan))
            {
                request.Parameters.Add(new QueryParameter("lan", lan));
            }

            return request;
        }
    }
}
