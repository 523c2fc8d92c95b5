/*
 * Builds GET requests for the component systems under one naming standard id. One kind is a
 * filtered list, where each filter becomes a query parameter only when supplied. The other is a
 * subcomponent lookup that sends the "subcomponent" action with two positional values.
 */
using System;
using System.Net.Http;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
	internal class ComponentSystemRequestFactory : RequestFactory
	{
		private const string SubComponentAction = "subcomponent";

		public ComponentSystemRequestFactory(Uri baseUri)
			: base(baseUri, "1")
		{
		}

		public ComponentSystemRequest CreateGetRequest(int nameStdId, bool fetchSubSystems, string mainSystem, string subSystem, string mainSystemDescription, int? objectId, string area, string location)
		{
			var request = new ComponentSystemRequest(BaseUri, nameStdId.ToString(), HttpMethod.Get);

			// A false fetchSubSystems adds no parameter at all rather than "0", and true sends
			// fetchsubsystem=1; objectId is added only when it is not null.
			if (fetchSubSystems)										request.Parameters.Add(new QueryParameter("fetchsubsystem", "1"));
			if (!string.IsNullOrEmpty(mainSystem))						request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
			if (!string.IsNullOrEmpty(subSystem))						request.Parameters.Add(new QueryParameter("subsystem", subSystem));
			if (!string.IsNullOrEmpty(mainSystemDescription))					request.Parameters.Add(new QueryParameter("mainsystemdescription", mainSystemDescription));
			if (objectId != null)										request.Parameters.Add(new QueryParameter("objectid", objectId.Value.ToString()));
			if (!string.IsNullOrEmpty(area))							request.Parameters.Add(new QueryParameter("area", area));
			if (!string.IsNullOrEmpty(location))						request.Parameters.Add(new QueryParameter("location", location));

			return request;
		}

		public ComponentSystemRequest CreateGetSubComponentsRequest(int nameStdId, string technicalSystem, string technicalSubSystem)
		{
			// Nothing is checked here: technicalSystem and technicalSubSystem go into the array
			// handed to the request in that order, null or empty included.
			return new ComponentSystemRequest(BaseUri, nameStdId.ToString(), SubComponentAction, HttpMethod.Get, new [] { technicalSystem, technicalSubSystem});
		}
	}
}
