using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente type
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentTypeDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentTypeDto"/> class.
        /// </summary>
        public ComponentTypeDto()
        {
        }

        /// <summary>
        /// Intializes a new instance of the <see cref="ComponentTypeDto"/> class.
        /// </summary>
        /// <param name="ktype"></param>
        /// <param name="description"></param>
        /// <param name="svansOk"></param>
        public ComponentTypeDto(string ktype, string description, bool svansOk)
        {
            // SvansOk is a plain bool, so it defaults to false when not given and is always
            // written. The other values are copied unchanged.
            this.KType = ktype;
            this.Description = description;
            this.SvansOk = svansOk;
        }

        /// <summary>
        /// Gets or sets the ktype
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string KType { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the svans ok
        /// </summary>
        [DataMember]
        [JsonProperty]
        public bool SvansOk { get; set; }
    }
}
