/*
 * Same shape as the coordinate system definition: a system name plus nullable north and east
 * bounds.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentCoordinateSystem
    {
        string CoordinateSystem { get; }
        double? MinNorth { get; }
        double? MaxNorth { get; }
        double? MinEast { get; }
        double? MaxEast { get; }
    }
}
