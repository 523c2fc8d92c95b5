using System;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines the <see cref="ComponentObjectDto" />
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentObjectDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectDto"/> class.
        /// </summary>
        public ComponentObjectDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectDto"/> class.
        /// </summary>
        /// <param name="objectId"></param>
        public ComponentObjectDto(
            int objectId)
        {
            // Only the object id is set; metadata, both URLs and flags stay null and
            // EffectiveRights stays zero until assigned.
            this.ObjectId = objectId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentObjectDto"/> class.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="metadata"></param>
        /// <param name="kmlBoundsUrl"></param> 
        /// <param name="kmlUrl"></param>
        /// <param name="flags"></param>
        /// <param name="effectiveRights"></param>
        public ComponentObjectDto(
            int objectId,
            ComponentObjectMetadataDto metadata,
            Uri kmlUrl,
            Uri kmlBoundsUrl,
            ComponentObjectFlagsDto flags,
            int effectiveRights)
        {
            // The constructor takes kmlUrl before kmlBoundsUrl, the reverse of the property order,
            // so positional callers must keep that parameter order in mind. The URLs are stored as
            // Uri objects and may be null; EffectiveRights is kept as a plain int.
            this.ObjectId = objectId;
            this.Metadata = metadata;
            this.KmlUrl = kmlUrl;
            this.KmlBoundsUrl = kmlBoundsUrl;
            this.Flags = flags;
            this.EffectiveRights = effectiveRights;
        }

        /// <summary>
        /// Gets or sets the object id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the metadata
        /// </summary>
        [DataMember]
        [JsonProperty]
        public ComponentObjectMetadataDto Metadata { get; set; }

        /// <summary>
        /// Gets or sets the KML http bounds URL
        /// </summary>
        [DataMember]
        [JsonProperty]
        public Uri KmlBoundsUrl { get; set; }

        /// <summary>
        /// Gets or sets the KML http URL
        /// </summary>
        [DataMember]
        [JsonProperty]
        public Uri KmlUrl { get; set; }

        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        [DataMember]
        [JsonProperty]
        public ComponentObjectFlagsDto Flags { get; set; }

        /// <summary>
        /// Gets or sets the effective rights
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int EffectiveRights { get; set; }
    }

}
