/*
 * Names the data type of a metadata value, from Integer at zero up to Time.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public enum ComponentMetadataDataType : short
    {
        Integer = 0,
        Double = 1,
        String = 2,
        DateTime = 3,
        Date = 4,
        Time = 5
    }
}
