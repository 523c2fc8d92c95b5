/*
 * Defines one metadata field: tag, display name, data type, optional maximum length, an int
 * read-only marker and a value-list mode.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public interface IComponentMetadataDefinition
    {
        string Tag { get; }
        string DisplayName { get; }
        ComponentMetadataDataType DataType { get; }
        int? MaxLen { get; }
        int ReadOnly { get; }
        ComponentMetadataFlags Flags { get; }
    }
}
