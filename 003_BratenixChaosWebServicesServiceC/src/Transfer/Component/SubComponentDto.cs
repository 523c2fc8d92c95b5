using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines sub componente info
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class SubComponentDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubComponentDto"/> class.
        /// </summary>
        public SubComponentDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubComponentDto"/> class.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public SubComponentDto(string name, string description)
        {
            // Description is left out of JSON when null because of NullValueHandling.Ignore, while
            // Name is always written, even as null. The data contract serializer writes both
            // either way.
            this.Name = name;
            this.Description = description;
        }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets singature
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Name { get; set; }

    }
}
