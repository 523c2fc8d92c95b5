using System.Collections.Generic;
using System.Runtime.Serialization;

using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDto"/> class.
        /// </summary>
        public ComponentDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDto"/> class.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="componentId"></param>
        public ComponentDto(
            int objectId,
            int componentId)
        {
            // Only the two ids are set here; metadata, return data, documents, attributes and
            // links stay null until assigned.
            this.ObjectId = objectId;
            this.ComponentId = componentId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentDto"/> class.
        /// </summary>
        /// <param name="metadata"></param>
        /// <param name="returnData"></param>
        /// <param name="documents"></param>
        /// <param name="attributes"></param>
        /// <param name="links"></param>
        /// <param name="objectId"></param>
        /// <param name="componentId"></param>
        public ComponentDto(
            int objectId,
            int componentId,
            ComponentReturnDataDto? returnData,
            ComponentMetadataDto metadata,
            IEnumerable<ProjectDocumentDto> documents = null,
            IEnumerable<ComponentAttributeDto> attributes = null,
            IEnumerable<ComponentLinkDto> links = null)
        {
            // Each sequence is copied into a new list, so later changes to the caller's collection
            // do not show up here. A null argument stays null rather than becoming an empty list,
            // so readers must check for null. ReturnData is declared with a nullable marker, so it
            // too may be absent.
            this.ObjectId = objectId;
            this.ComponentId = componentId;
            this.Metadata = metadata;
            this.ReturnData = returnData;
            this.Documents = documents != null ? new List<ProjectDocumentDto>(documents) : null; 
            this.Attributes = attributes != null ? new List<ComponentAttributeDto>(attributes) : null;
            this.Links = links != null ? new List<ComponentLinkDto>(links) : null; 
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
        /// Gets or sets the component metadata
        /// </summary>
        [DataMember]
        [JsonProperty]
        public ComponentMetadataDto Metadata { get; set; }
        
        /// <summary>
        /// Gets or sets the component documents
        /// </summary>
        [DataMember]
        [JsonProperty]
        public List<ProjectDocumentDto> Documents { get; set; }

        /// <summary>
        /// Gets or sets the component attributes
        /// </summary>
        [DataMember]
        [JsonProperty]
        public List<ComponentAttributeDto> Attributes { get; set; }

        /// <summary>
        /// Gets or sets the component links
        /// </summary>
        [DataMember]
        [JsonProperty]
        public List<ComponentLinkDto> Links { get; set; }

        /// <summary>
        /// Gets or sets the return data
        /// </summary>
        [DataMember]
        [JsonProperty]
        public ComponentReturnDataDto? ReturnData { get; set; }
    }
}
