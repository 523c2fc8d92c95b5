/*
 * A name and description pair marked for both DataContract and opt-in Newtonsoft serialization;
 * the parameterless constructor leaves both null for deserializers to fill.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common
{
    [DataContract]
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class ValueListEntryDto
    {
        public ValueListEntryDto() { }
        public ValueListEntryDto(string name, string description)
        {
            Name = name;
            Description = description;
        }

        [DataMember]
        [JsonProperty]
        public string Name { get; set; }

        [DataMember]
        [JsonProperty]
		public string Description { get; set; }

    }
}
