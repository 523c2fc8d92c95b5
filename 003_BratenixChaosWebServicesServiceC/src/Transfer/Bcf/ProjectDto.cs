/*
 * Carries a project's Guid and description; both properties carry DataMember and JsonProperty, so
 * each serializer writes both. The parameterless constructor serves deserializers.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
	[DataContract]
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class ProjectDto
	{
		public ProjectDto()
		{
		}

		public ProjectDto(Guid id, string description)
		{
			Id = id;
			Description = description;
		}

		[DataMember]
		[JsonProperty]
		public Guid Id { get; set; }

		[DataMember]
		[JsonProperty]
		public string Description { get; set; }
	}
}
