using System.Collections.Generic;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente type group
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentTypeGroupDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTypeGroupDto"/> class.
        /// </summary>
        public ComponentTypeGroupDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTypeGroupDto"/> class.
        /// </summary>
        /// <param name="mainSystem"></param>
        /// <param name="subSystem"></param>
        /// <param name="types"></param>
        public ComponentTypeGroupDto(
            string mainSystem,
            string subSystem,
            IList<ComponentTypeDto> types)
        {
            // The types list is kept by reference rather than copied, so later edits by the caller
            // show up here. A null list is stored as null.
            this.MainSystem = mainSystem;
            this.SubSystem = subSystem;
            this.Types = types;
        }

        /// <summary>
        /// Gets or sets the main system
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string MainSystem { get; set; }

        /// <summary>
        /// Gets or sets the sub system
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string SubSystem { get; set; }

        /// <summary>
        /// Gets or sets the types
        /// </summary> 
        [DataMember]
        [JsonProperty]
        public IList<ComponentTypeDto> Types { get; set; }
    }
}
