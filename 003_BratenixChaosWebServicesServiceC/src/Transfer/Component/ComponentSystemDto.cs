using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente system
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentSystemDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSystemDto"/> class.
        /// </summary>
        public ComponentSystemDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSystemDto"/> class.
        /// </summary>
        /// <param name="mainSystem"></param>
        /// <param name="description"></param>
        /// <param name="subSystems"></param>
        public ComponentSystemDto(string mainSystem, string description, IList<ComponentSubSystemDto> subSystems)
        {
            // The sub system list is stored by reference, not copied, so the caller and this
            // object share it; changes made through either are seen by both. A null list stays
            // null.
            this.MainSystem = mainSystem;
            this.Description = description;
            this.SubSystems = subSystems;
        }

        /// <summary>
        /// Gets or sets the main system
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string MainSystem { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the sub systems
        /// </summary>
        [DataMember]
        [JsonProperty]
        public IList<ComponentSubSystemDto> SubSystems { get; set; }
    }
}
