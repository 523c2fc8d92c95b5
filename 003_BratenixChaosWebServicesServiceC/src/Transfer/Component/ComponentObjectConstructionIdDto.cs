using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines the <see cref="ComponentObjectConstructionIdDto" />
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentObjectConstructionIdDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectConstructionIdDto"/> class.
        /// </summary>
        public ComponentObjectConstructionIdDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectConstructionIdDto"/> class.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="constructionId"></param>
        /// <param name="description"></param>
        public ComponentObjectConstructionIdDto(
            int objectId,
            string constructionId,
            string description)
        {
            // ConstructionId is held as a string and the object id as an int; neither is
            // validated, so a zero id or a null construction id is accepted. Both serializers see
            // the same three marked members.
            this.ObjectId = objectId;
            this.ConstructionId = constructionId;
            this.Description = description;
        }

        /// <summary>
        /// Gets or sets the object id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int ObjectId { get; set; }

        /// <summary>
        /// Gets or sets construction id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string ConstructionId { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }
    }
}
