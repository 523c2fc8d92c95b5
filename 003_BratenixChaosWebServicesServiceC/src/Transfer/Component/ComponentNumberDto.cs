using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines the <see cref="ComponentNumberDto" />
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentNumberDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentNumberDto"/> class.
        /// </summary>
        public ComponentNumberDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentNumberDto"/> class.
        /// </summary>
        /// <param name="componentId"></param>
        /// <param name="nr"></param>
        public ComponentNumberDto(
            int componentId,
            string nr)
        {
            // The id and number are stored as given. Number is a string, so leading zeros or
            // letters pass through unchanged, and a null number is kept as null.
            this.ComponentId = componentId;
            this.Number = nr;
        }

        /// <summary>
        /// Gets or sets the component id
        /// </summary>
        [DataMember]
        [JsonProperty]
        public int ComponentId { get; set; }

        /// <summary>
        /// Gets or sets the component number
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Number { get; set; }
    }

}
