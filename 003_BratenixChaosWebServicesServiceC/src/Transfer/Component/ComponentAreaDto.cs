using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente Area
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentAreaDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentAreaDto"/> class.
        /// </summary>
        public ComponentAreaDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentAreaDto"/> class.
        /// </summary>
        /// <param name="area"></param>
        /// <param name="description"></param>
        public ComponentAreaDto(string area, string description)
        {
            // Both values are stored as passed, so null or empty area and description survive into
            // the serialized contract unchanged. With opt-in JSON, only the two marked properties
            // are written.
            this.Area = area;
            this.Description = description;
        }

        /// <summary>
        /// Gets or sets the area
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }
    }
}
