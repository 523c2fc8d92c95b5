/*
 * Builds the GET request for one object's component locations, with the object id in the path and
 * each location filter added as a query parameter only when the caller supplied it.
 */
using System;
using System.Net.Http;

using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;

using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
	internal class ComponentLocationRequestFactory : RequestFactory
	{
		public ComponentLocationRequestFactory(Uri baseUri)
			: base(baseUri, "1")
		{
		}

		public ComponentLocationRequest CreateGetRequest(int objectId, string area, string location, string locationDescription, bool onlyInUse)
		{
			var request = new ComponentLocationRequest(BaseUri, objectId.ToString(), HttpMethod.Get);

			if(!string.IsNullOrEmpty(area))	request.Parameters.Add(new QueryParameter("area", area));
			if(!string.IsNullOrEmpty(location))	request.Parameters.Add(new QueryParameter("location", location));
			if(!string.IsNullOrEmpty(locationDescription))	request.Parameters.Add(new QueryParameter("locationdescription", locationDescription));
			// A false onlyInUse adds nothing rather than "0", so false and leaving the filter out
			// give the same query; true sends onlyinuse=1.
			if(onlyInUse) request.Parameters.Add(new QueryParameter("onlyinuse", "1"));

			return request;
		}
	}
}
