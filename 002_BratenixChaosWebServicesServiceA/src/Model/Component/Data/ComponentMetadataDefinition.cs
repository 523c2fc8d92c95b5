/*
 * Immutable definition of one metadata field: its tag, display name, data type, optional maximum
 * length, read-only value and flags.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data {
    internal class ComponentMetadataDefinition : IComponentMetadataDefinition {
        [ExcludeFromCodeCoverage]
        public ComponentMetadataDefinition(string tag, string displayName, ComponentMetadataDataType datatype, int? maxlen, int readOnly, ComponentMetadataFlags flags) {
            Tag = tag;
            DisplayName = displayName;
            DataType = datatype;
            MaxLen = maxlen;
            ReadOnly = readOnly;
            Flags = flags;
        }

        public string Tag { get; }
        public string DisplayName { get; }
        public ComponentMetadataDataType DataType { get; }
        /// <summary>
        /// MaxLen is nullable, so a definition can carry no length at all.
        /// </summary>
        public int? MaxLen { get; }
        /// <summary>
        /// ReadOnly is an int rather than a bool and is stored exactly as given.
        /// </summary>
        public int ReadOnly { get; }
        public ComponentMetadataFlags Flags { get; }
    }
}
