using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente location
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentLocationDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLocationDto"/> class.
        /// </summary>
        public ComponentLocationDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLocationDto"/> class.
        /// </summary>
        /// <param name="area"></param>
        /// <param name="location"></param>
        /// <param name="description"></param>
        /// <param name="offsetFlag"></param>
        public ComponentLocationDto(string area, string location, string description, decimal? offsetFlag)
        {
            // OffsetFlag is a nullable decimal, so a missing value stays null rather than becoming
            // zero. Every argument is assigned unchanged; area, location and description may be
            // null.
            this.Area = area;
            this.Location = location;
            this.Description = description;
            this.OffsetFlag = offsetFlag;
        }

        /// <summary>
        /// Gets or sets the area
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Area { get; set; }

        /// <summary>
        /// Gets or sets the location
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the description
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the offset
        /// </summary>
        [DataMember]
        [JsonProperty]
        public decimal? OffsetFlag { get; set; }
    }
}
