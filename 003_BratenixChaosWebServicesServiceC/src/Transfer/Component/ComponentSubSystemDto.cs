using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente sub system
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentSubSystemDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSubSystemDto"/> class.
        /// </summary>
        public ComponentSubSystemDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSubSystemDto"/> class.
        /// </summary>
        /// <param name="subSystem"></param>
        /// <param name="description"></param>
        public ComponentSubSystemDto(string subSystem, string description)
        {
            // Sub system and description are stored as passed. Opt-in JSON writes only the two
            // marked properties, so unmarked additions would not reach JSON clients.
            this.SubSystem = subSystem;
            this.Description = description;
        }

        /// <summary>
        /// Gets or sets the sub system
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string SubSystem { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }
    }
}
