using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
{
    /// <summary>
    /// Defines componente attribute
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentAttributeDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentAttributeDto"/> class.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="attributeName"></param>
        /// <param name="unit"></param>
        /// <param name="value"></param>
        public ComponentAttributeDto(ComponentDto parent, string attributeName, string unit, string value)
        {
            // These properties have private setters (for the data-contract serializer) and only
            // this constructor sets them in code; there is no parameterless constructor. Parent
            // points back to the owning component, whose Attributes list can hold this object, so
            // serializing one from the other can form a reference cycle.
            this.Parent = parent;
            this.AttributeName = attributeName;
            this.Unit = unit;
            this.Value = value;
        }

        /// <summary>
        /// Gets parent
        /// </summary>
        [DataMember]
        [JsonProperty]
        public ComponentDto Parent { get; private set; }

        /// <summary>
        /// Gets the atribute name
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string AttributeName { get; private set; }

        /// <summary>
        /// Gets the unit
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Unit { get; private set; }
        
        /// <summary>
        /// Gets the value
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Value { get; private set; }
    }
}
