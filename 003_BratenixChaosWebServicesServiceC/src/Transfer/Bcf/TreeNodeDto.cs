/*
 * Represents one tree node that points upward through ParentId instead of holding children, so
 * structure exists only through those ids; every property is marked for both serializers.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
	[DataContract]
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class TreeNodeDto
	{
		public TreeNodeDto()
		{

		}

        [DataMember]
		[JsonProperty]
		public long? Id { get; set; }

        /// <summary>
        /// Order is a plain int, so nodes whose order was never set all share the default 0.
        /// </summary>
        [DataMember]
		[JsonProperty]
		public int Order { get; set; }

        [DataMember]
		[JsonProperty]
		public long? ParentId { get; set; }

        [DataMember]
		[JsonProperty]
		public string Title { get; set; }

        [DataMember]
		[JsonProperty]
		public Guid? TopicId { get; set; }

        [DataMember]
		[JsonProperty]
		public long TopicFlags { get; set; }

        [DataMember]
		[JsonProperty]
		public string Status { get; set; }

        [DataMember]
		[JsonProperty]
		public bool ViewedByUser { get; set; }

    }
}
