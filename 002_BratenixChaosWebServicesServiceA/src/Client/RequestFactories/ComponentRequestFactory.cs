/*
 * Builds the HTTP request objects used to read, search, create, update and delete components. Each
 * method creates a typed request on the base URI with its path values, such as permission, object
 * id or component id, and then appends query parameters. Most parameters are added only when the
 * caller supplied a non-empty string or a non-null number. The search methods send enums as their
 * numeric values and format coordinates with the invariant culture, so the query text does not
 * depend on the machine's locale. The base address is the only state the methods share, so
 * requests can be built in any order.
 */
using System;
using System.Globalization;
using System.Net.Http;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Common.Extensions;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories
{
	internal class ComponentRequestFactory : RequestFactory
	{
		/// <summary>
		/// Holds the constructor argument as it was passed. Only CreateGetRequest2 reads it,
		/// combining it with "2"; the other methods use the inherited BaseUri.
		/// </summary>
		private Uri baseUri;
		public ComponentRequestFactory(Uri baseUri)
			: base(baseUri, "1")
		{
			this.baseUri = baseUri;
		}

        /// <summary>
        /// One component by its ids, with no other filter.
        /// </summary>
        public ComponentRequest CreateGetRequest(Permission permission, int objectId, int componentId)
        {
            // The int ids convert implicitly to int?, so both have a value and objectid and
            // componentid are appended, while every other filter is null and skipped.
            return CreateGetRequest(permission, objectId, componentId, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Every filter is independent and optional. A nullable value is added only when it has a
        /// value, and a string only when it is neither null nor empty, so "" and null both mean no
        /// filter while " " is still sent. Query keys are fixed strings, among them
        /// componentdescription for description, componentname for komponentNamn, and the
        /// mixed-case ownerGroup and tunnelDoc.
        /// </summary>
        public ComponentRequest CreateGetRequest(Permission permission, int? objectId, int? componentId, ComponentReturnData? returnData, string lan, string @object, string area, string location, string mainSystem, string subSystem, string ktype, string description, string komponentNamn, double? northMin, double? northMax, double? eastMin, double? eastMax, double? northMinTM, double? northMaxTM, double? eastMinTM, double? eastMaxTM, string ownerGroup, int? tunnelDoc)
		{
            // The permission enum goes into the path as its number through a cast to short, not as
            // its name; a member whose underlying value is 2 gives the segment "2".
            var request = new ComponentRequest(BaseUri, ((short)permission).ToString(), HttpMethod.Get);

			if(objectId.HasValue)			request.Parameters.Add(new QueryParameter("objectid", objectId.Value.ToString()));
			if(componentId.HasValue)		request.Parameters.Add(new QueryParameter("componentid", componentId.Value.ToString()));
			// The same cast applies to returnData, so the service receives the enum's numeric
			// value and renumbering the enum changes what is sent.
			if(returnData.HasValue)			request.Parameters.Add(new QueryParameter("returndata", ((short)returnData.Value).ToString()));
			if(!string.IsNullOrEmpty(lan))	request.Parameters.Add(new QueryParameter("lan", lan));

			if(!string.IsNullOrEmpty(@object))				request.Parameters.Add(new QueryParameter("object", @object));
			if(!string.IsNullOrEmpty(area))					request.Parameters.Add(new QueryParameter("area", area));
			if(!string.IsNullOrEmpty(location))				request.Parameters.Add(new QueryParameter("location", location));
			if(!string.IsNullOrEmpty(mainSystem))			request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
			if(!string.IsNullOrEmpty(subSystem))			request.Parameters.Add(new QueryParameter("subsystem", subSystem));
			if(!string.IsNullOrEmpty(ktype))				request.Parameters.Add(new QueryParameter("ktype", ktype));
			if(!string.IsNullOrEmpty(description))			request.Parameters.Add(new QueryParameter("componentdescription", description));
			if(!string.IsNullOrEmpty(komponentNamn))		request.Parameters.Add(new QueryParameter("componentname", komponentNamn));
			// "G" with InvariantCulture writes a dot as the decimal separator, so 6581234.75 is
			// sent as "6581234.75" even where the current culture would write "6581234,75".
			if(northMin != null)							request.Parameters.Add(new QueryParameter("northmin", northMin.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(northMax != null)							request.Parameters.Add(new QueryParameter("northmax", northMax.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(eastMin != null)								request.Parameters.Add(new QueryParameter("eastmin", eastMin.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(eastMax != null)								request.Parameters.Add(new QueryParameter("eastmax", eastMax.Value.ToString("G", CultureInfo.InvariantCulture)));
			// The TM bounds use keys separate from the plain north/east bounds, so both sets can
			// go in one request, and each is formatted the same way.
			if(northMinTM != null)							request.Parameters.Add(new QueryParameter("northmintm", northMinTM.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(northMaxTM != null)							request.Parameters.Add(new QueryParameter("northmaxtm", northMaxTM.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(eastMinTM != null)							request.Parameters.Add(new QueryParameter("eastmintm", eastMinTM.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(eastMaxTM != null)							request.Parameters.Add(new QueryParameter("eastmaxtm", eastMaxTM.Value.ToString("G", CultureInfo.InvariantCulture)));
			if(!string.IsNullOrEmpty(ownerGroup))			request.Parameters.Add(new QueryParameter("ownerGroup", ownerGroup));
			if(tunnelDoc != null)							request.Parameters.Add(new QueryParameter("tunnelDoc", tunnelDoc.Value.ToString()));

			return request;
		}

        /// <summary>
        /// Builds the same query as CreateGetRequest, parameter for parameter, and only the address
        /// differs; a change to the filter list has to be made in both bodies to keep them alike.
        /// </summary>
        public ComponentRequest CreateGetRequest2(Permission permission, int? objectId, int? componentId, ComponentReturnData? returnData, string lan, string @object, string area, string location, string mainSystem, string subSystem, string ktype, string description, string komponentNamn, double? northMin, double? northMax, double? eastMin, double? eastMax, double? northMinTM, double? northMaxTM, double? eastMinTM, double? eastMaxTM, string ownerGroup, int? tunnelDoc)
        {
            // Starts from the stored constructor URI combined with "2" instead of the inherited
            // BaseUri that every other method in this class uses.
            var request = new ComponentRequest(baseUri.Combine("2"), ((short)permission).ToString(), HttpMethod.Get);

            if (objectId.HasValue) request.Parameters.Add(new QueryParameter("objectid", objectId.Value.ToString()));
            if (componentId.HasValue) request.Parameters.Add(new QueryParameter("componentid", componentId.Value.ToString()));
            if (returnData.HasValue) request.Parameters.Add(new QueryParameter("returndata", ((short)returnData.Value).ToString()));
            if (!string.IsNullOrEmpty(lan)) request.Parameters.Add(new QueryParameter("lan", lan));

            if (!string.IsNullOrEmpty(@object)) request.Parameters.Add(new QueryParameter("object", @object));
            if (!string.IsNullOrEmpty(area)) request.Parameters.Add(new QueryParameter("area", area));
            if (!string.IsNullOrEmpty(location)) request.Parameters.Add(new QueryParameter("location", location));
            if (!string.IsNullOrEmpty(mainSystem)) request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
            if (!string.IsNullOrEmpty(subSystem)) request.Parameters.Add(new QueryParameter("subsystem", subSystem));
            if (!string.IsNullOrEmpty(ktype)) request.Parameters.Add(new QueryParameter("ktype", ktype));
            if (!string.IsNullOrEmpty(description)) request.Parameters.Add(new QueryParameter("componentdescription", description));
            if (!string.IsNullOrEmpty(komponentNamn)) request.Parameters.Add(new QueryParameter("componentname", komponentNamn));
            if (northMin != null) request.Parameters.Add(new QueryParameter("northmin", northMin.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (northMax != null) request.Parameters.Add(new QueryParameter("northmax", northMax.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (eastMin != null) request.Parameters.Add(new QueryParameter("eastmin", eastMin.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (eastMax != null) request.Parameters.Add(new QueryParameter("eastmax", eastMax.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (northMinTM != null) request.Parameters.Add(new QueryParameter("northmintm", northMinTM.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (northMaxTM != null) request.Parameters.Add(new QueryParameter("northmaxtm", northMaxTM.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (eastMinTM != null) request.Parameters.Add(new QueryParameter("eastmintm", eastMinTM.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (eastMaxTM != null) request.Parameters.Add(new QueryParameter("eastmaxtm", eastMaxTM.Value.ToString("G", CultureInfo.InvariantCulture)));
            if (!string.IsNullOrEmpty(ownerGroup)) request.Parameters.Add(new QueryParameter("ownerGroup", ownerGroup));
            if (tunnelDoc != null) request.Parameters.Add(new QueryParameter("tunnelDoc", tunnelDoc.Value.ToString()));

            return request;
        }

        /// <summary>
        /// Unlike the create methods, every naming part here is optional and skipped when empty, so
        /// partial input gives a shorter query rather than blank values.
        /// </summary>
        public ComponentFormatIdRequest CreateFormatIdRequest(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string number, string subKType)
		{
			var request = new ComponentFormatIdRequest(BaseUri, objectId.ToString(), HttpMethod.Get);

			if (!string.IsNullOrEmpty(area))			request.Parameters.Add(new QueryParameter("area", area));
			if (!string.IsNullOrEmpty(location))		request.Parameters.Add(new QueryParameter("location", location));
			if (!string.IsNullOrEmpty(mainSystem))		request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
			if (!string.IsNullOrEmpty(subSystem))		request.Parameters.Add(new QueryParameter("subsystem", subSystem));
			if (!string.IsNullOrEmpty(ktype))			request.Parameters.Add(new QueryParameter("ktype", ktype));
			if (!string.IsNullOrEmpty(number))			request.Parameters.Add(new QueryParameter("number", number));
			if (!string.IsNullOrEmpty(subKType))		request.Parameters.Add(new QueryParameter("subktype", subKType));

			return request;
		}

		public ComponentRefsFromRefIdRequest CreateGetReferenceRequest(string referenceId)
		{
			// The same referenceId is used twice, as the path value and as the componentname query
			// parameter, so both carry identical text.
			var request = new ComponentRefsFromRefIdRequest(BaseUri, referenceId, HttpMethod.Get);
			request.Parameters.Add(new QueryParameter("componentname", referenceId));

			return request;
		}

		/// <summary>
		/// This factory adds no query parameters here; the parts object is passed whole to the
		/// request constructor, and the next method does the same with the id string.
		/// </summary>
		public ComponentIdStringRequest CreateGetComponentIdStringRequest(IComponentIdPartsParameters parameters)
		{
			return new ComponentIdStringRequest(BaseUri, parameters);
		}

		public ComponentIdPartsRequest CreateGetComponentIdPartsRequest(string componentIdString)
		{
			return new ComponentIdPartsRequest(BaseUri, componentIdString);
		}

		/// <summary>
		/// Area, location, mainSystem, subSystem, ktype and subKType are appended whatever their
		/// value, null or empty included, while filename, group and number are added only when
		/// non-empty, after the six fixed keys.
		/// </summary>
		public ComponentCreateRequest CreateCreateRequest(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string subKType, string number, string filename, string group)
		{
			var request = new ComponentCreateRequest(BaseUri, objectId.ToString(), HttpMethod.Post);
			request.Parameters.Add(new QueryParameter("area", area));
			request.Parameters.Add(new QueryParameter("location", location));
			request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
			request.Parameters.Add(new QueryParameter("subsystem", subSystem));
			request.Parameters.Add(new QueryParameter("ktype", ktype));
			request.Parameters.Add(new QueryParameter("subktype", subKType));
			if (!string.IsNullOrEmpty(filename)) request.Parameters.Add(new QueryParameter("filename", filename));
			if (!string.IsNullOrEmpty(group)) request.Parameters.Add(new QueryParameter("group", group));
			if (!string.IsNullOrEmpty(number)) request.Parameters.Add(new QueryParameter("number", number));

			return request;
		}

		/// <summary>
		/// Mirrors CreateCreateRequest, except that component is sent under the key subcomponent in
		/// place of subktype, and no HTTP method is passed, which leaves it to the request type's
		/// constructor.
		/// </summary>
		public ComponentCreateSubComponentRequest CreateCreateSubComponentRequest(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string number, string component, string filename, string group)
		{
			var request = new ComponentCreateSubComponentRequest(BaseUri, objectId.ToString());
			request.Parameters.Add(new QueryParameter("area", area));
			request.Parameters.Add(new QueryParameter("location", location));
			request.Parameters.Add(new QueryParameter("mainsystem", mainSystem));
			request.Parameters.Add(new QueryParameter("subsystem", subSystem));
			request.Parameters.Add(new QueryParameter("ktype", ktype));
			request.Parameters.Add(new QueryParameter("subcomponent", component));
			if (!string.IsNullOrEmpty(filename)) request.Parameters.Add(new QueryParameter("filename", filename));
			if (!string.IsNullOrEmpty(group)) request.Parameters.Add(new QueryParameter("group", group));
			if (!string.IsNullOrEmpty(number)) request.Parameters.Add(new QueryParameter("number", number));

			return request;
		}

		/// <summary>
		/// The four values go with GetIdentitiesAction as an ordered array, so swapping them
		/// changes the request; the char subSystem becomes a one-character string, so 'B' gives
		/// "B".
		/// </summary>
		public ComponentRequest CreateGetComponentIdentitiesRequest(int componentObjectId, string location, string mainSystem, char subSystem, string kType)
		{
			return new ComponentRequest(BaseUri, componentObjectId.ToString(), ComponentRequest.GetIdentitiesAction, HttpMethod.Get, new [] { location, mainSystem, subSystem.ToString(), kType});
		}

		/// <summary>
		/// Both ids go to the request as strings together with DELETE, and no query parameters are
		/// added.
		/// </summary>
		public ComponentDeleteRequest CreateDeleteRequest(int objectId, int componentId)
		{
			return new ComponentDeleteRequest(BaseUri, objectId.ToString(), componentId.ToString(), HttpMethod.Delete);
		}

        /// <summary>
        /// Returns null instead of a request when component is null, so callers must check the
        /// result before sending it; otherwise the whole component object is passed to the request
        /// with PUT.
        /// </summary>
        public ComponentUpdateObjRequest CreateUpdateRequest(IComponent component)
        {
            if (component == null)
                return null;

            return new ComponentUpdateObjRequest(BaseUri, component, HttpMethod.Put);
        }

        /// <summary>
        /// Follows the same null rule as CreateUpdateRequest: a null component gives null, not an
        /// exception.
        /// </summary>
        public ComponentUpdatePositionRequest CreateUpdatePositionRequest(IComponent component)
        {
            if (component == null)
                return null;

            return new ComponentUpdatePositionRequest(BaseUri, component, HttpMethod.Put);
        }
    }
}
