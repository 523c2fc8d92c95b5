using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines the <see cref="ComponentReferenceDto" />
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentReferenceDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentReferenceDto"/> class.
        /// </summary>
        public ComponentReferenceDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentReferenceDto"/> class.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="componentId"></param>
        /// <param name="referenceId"></param>
        public ComponentReferenceDto(
            int objectId,
            int componentId,
            string referenceId)
        {
            // Both ids are ints and the reference id is a string; all three are copied unchecked.
            // A zero id or a null reference id is stored as given and serialized as such.
            this.ObjectId = objectId;
            this.ComponentId = componentId;
            this.ReferenceId = referenceId;
        }

        /// <summary>
        /// Gets or sets the object id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the component id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int ComponentId { get; set; }

        /// <summary>
        /// Gets or sets the reference id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string ReferenceId { get; set; }
    }

}
