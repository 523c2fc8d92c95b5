using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data
{
    /// <summary>
    /// Mixes a privately set Parent with settable string properties.
    /// </summary>
    [DataContract]
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class ProjectDocumentDto
    {
        /// <summary>
        /// Used when deserializing. Parent then stays null unless the data carries one.
        /// </summary>
        public ProjectDocumentDto()
        {
        }

        /// <summary>
        /// This is the only path in code that assigns Parent.
        /// </summary>
        public ProjectDocumentDto(ComponentDto parent, string databaseName, string project, string name, string fileType)
        {
            Parent = parent;
            DatabaseName = databaseName;
            Project = project;
            Name = name;
            FileType = fileType;
        }

        [DataMember]
        [JsonProperty]
        public ComponentDto Parent { get; private set; }

        [DataMember]
        [JsonProperty]
        public string DatabaseName { get; set; }

        [DataMember]
        [JsonProperty]
        public string Project { get; set; }

        [DataMember]
        [JsonProperty]
        public string Name { get; set; }

        [DataMember]
        [JsonProperty]
        public string FileType { get; set; }
    }
}
