using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
{
	/// <summary>
	/// Only members marked with both attributes are written, because the JSON side is opt-in. All
	/// properties have private setters, for the data-contract serializer, and are set once by the
	/// constructor.
	/// </summary>
	[DataContract]
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class ComponentLinkDto
    {
        /// <summary>
        /// With no parameterless constructor, Json.NET builds the object through this one and
        /// matches JSON names to the parameter names.
        /// </summary>
        public ComponentLinkDto(ComponentDto parent, string linkName, string url)
        {
	        Parent = parent;
	        LinkName = linkName;
	        Url = url;
        }

		[DataMember]
		[JsonProperty]
		public ComponentDto Parent { get; private set; }

		[DataMember]
		[JsonProperty]
		public string LinkName { get; private set; }

		[DataMember]
	    [JsonProperty]
		public string Url { get; private set; }
	}
}
