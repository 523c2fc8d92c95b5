/*
 * Immutable definition of a coordinate system name with optional north and east bounds. Each bound
 * is nullable, so any of the four may be missing independently of the others.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    internal class ComponentCoordinateSystemDefinition : IComponentCoordinateSystemDefinition
    {
        [ExcludeFromCodeCoverage]
        public ComponentCoordinateSystemDefinition(string coordinateSystem, double? minNorth, double? maxNorth, double? minEast, double? maxEast)
        {
            CoordinateSystem = coordinateSystem;
            MinNorth = minNorth;
            MaxNorth = maxNorth;
            MinEast = minEast;
            MaxEast = maxEast;
        }

        public string CoordinateSystem { get; }
        public double? MinNorth { get; }
        public double? MaxNorth { get; }
        public double? MinEast { get; }
        public double? MaxEast { get; }
    }
}
