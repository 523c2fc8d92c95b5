using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente object metadata
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentObjectMetadataDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectMetadataDto"/> class.
        /// </summary>
        public ComponentObjectMetadataDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectMetadataDto"/> class.
        /// </summary>
        /// <param name="lan"></param>
        /// <param name="lanDescription"></param>
        /// <param name="object"></param>
        /// <param name="objectDescription"></param>
        /// <param name="nameStdId"></param>
        public ComponentObjectMetadataDto(
            string lan,
            string lanDescription,
            string @object,
            string objectDescription,
            int nameStdId)
        {
            // The parameter is written @object because object is a C# keyword; the property is
            // named Object. NameStdId is a non-nullable int, so a missing value becomes zero.
            // Renaming any property changes both the data contract and the JSON member names.
            this.Lan = lan;
            this.LanDescription = lanDescription;
            this.Object = @object;
            this.ObjectDescription = objectDescription;
            this.NameStdId = nameStdId;
        }

        /// <summary>
        /// Gets or sets the lan
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Lan { get; set; }

        /// <summary>
        /// Gets or sets the lan description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string LanDescription { get; set; }

        /// <summary>
        /// Gets or sets the object
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Object { get; set; }

        /// <summary>
        /// Gets or sets the object description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string ObjectDescription { get; set; }

        /// <summary>
        /// Gets or sets the name std id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int NameStdId { get; set; }
    }

}
