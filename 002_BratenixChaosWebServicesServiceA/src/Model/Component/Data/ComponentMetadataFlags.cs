/*
 * Tells whether a metadata value has a value list and, if so, whether it is forced.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public enum ComponentMetadataFlags : short
    {
        NoValueList = 0,
        NonForcedValueList = 1,
        ForcedValueList = 2
    }
}
