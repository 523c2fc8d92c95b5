using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component
{
    /// <summary>
    /// Defines componente coordinate system
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class ComponentCoordinateSystemDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCoordinateSystemDto"/> class.
        /// </summary>
        public ComponentCoordinateSystemDto()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCoordinateSystemDto"/> class.
        /// </summary>
        /// <param name="coordinateSystem"></param>
        /// <param name="minNorth"></param>
        /// <param name="maxNorth"></param>
        /// <param name="minEast"></param>
        /// <param name="maxEast"></param>
        public ComponentCoordinateSystemDto(string coordinateSystem, double? minNorth, double? maxNorth, double? minEast, double? maxEast)
        {
            // The four bounds are nullable, so any of them may be missing; nothing here checks
            // that a minimum is below its maximum. Serializers read and write these properties, so
            // renaming one changes both the data contract and the JSON shape.
            this.CoordinateSystem = coordinateSystem;
            this.MinNorth = minNorth;
            this.MaxNorth = maxNorth;
            this.MinEast = minEast;
            this.MaxEast = maxEast;
        }

        /// <summary>
        /// Gets or sets the coordinate system
        /// </summary>
        [DataMember]
        [JsonProperty]
        public string CoordinateSystem { get; set; }

        /// <summary>
        /// Gets or sets the minimum norht
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double? MinNorth { get; set; }

        /// <summary>
        /// Gets or sets the maximum north
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double? MaxNorth { get; set; }

        /// <summary>
        /// Gets or sets the minimum east
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double? MinEast { get; set; }

        /// <summary>
        /// Gets or sets the maximum east
        /// </summary>
        [DataMember]
        [JsonProperty]
        public double? MaxEast { get; set; }
    }
}
