using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente group
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentGroupDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentGroupDto"/> class.
        /// </summary>
        public ComponentGroupDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentGroupDto"/> class.
        /// </summary>
        /// <param name="group"></param>
        /// <param name="description"></param>
        public ComponentGroupDto(string group, string description)
        {
            // Group and description are copied as given, without trimming or null checks. Because
            // the JSON object is opt-in, a property added without JsonProperty would be left out
            // of the JSON output.
            this.Group = group;
            this.Description = description;
        }

        /// <summary>
        /// Gets or sets the group
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Group { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }
    }
}
