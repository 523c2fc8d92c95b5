/*
 * Names a coordinate system and its north and east min/max bounds, each of which may be null.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public interface IComponentCoordinateSystemDefinition
    {
        string CoordinateSystem { get; }
        double? MinNorth { get; }
        double? MaxNorth { get; }
        double? MinEast { get; }
        double? MaxEast { get; }
    }
}
