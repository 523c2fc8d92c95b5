/*
 * Builds GET requests for component metadata, either plain or with the "vl" value-list action;
 * each one carries optional tag and filter query parameters that are added only when non-empty.
 */
using System;
using System.Net.Http;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
	internal class ComponentMetadataRequestFactory : RequestFactory
	{
		private const string ActionValueList = "vl";
		
		public ComponentMetadataRequestFactory(Uri baseUri)
			: base(baseUri, "1")
		{
		}

		public ComponentMetadataRequest CreateGetRequest(string tag = null)
		{
			var request = new ComponentMetadataRequest(BaseUri, HttpMethod.Get);

			if (!string.IsNullOrEmpty(tag))
				request.Parameters.Add(new QueryParameter("tag", tag));

			return request;
		}

		/// <summary>
		/// Each filter is checked on its own, so filter2 can be sent without filter1; a null or
		/// empty tag is also dropped even though tag has no default value.
		/// </summary>
		public ComponentMetadataRequest CreateGetValueListRequest(string tag, string filter1 = null, string filter2 = null)
		{
			var request = new ComponentMetadataRequest(BaseUri, ActionValueList, HttpMethod.Get);

			if (!string.IsNullOrEmpty(tag))
				request.Parameters.Add(new QueryParameter("tag", tag));

			if (!string.IsNullOrEmpty(filter1))
				request.Parameters.Add(new QueryParameter("filter1", filter1));

			if (!string.IsNullOrEmpty(filter2))
				request.Parameters.Add(new QueryParameter("filter2", filter2));

			return request;
		}
	}
}
