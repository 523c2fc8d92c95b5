/*
 * Holds a named coordinate system with optional north and east bounds, all set once through the
 * constructor and read-only afterwards.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    internal class ComponentCoordinateSystem : IComponentCoordinateSystem
    {
        public ComponentCoordinateSystem(string coordinateSystem, double? minNorth,
            double? maxNorth,
            double? minEast,
            double? maxEast)
        {
            CoordinateSystem = coordinateSystem;
            MinNorth = minNorth;
            MaxNorth = maxNorth;
            MinEast = minEast;
            MaxEast = maxEast;
        }

        public string CoordinateSystem { get; }

        /// <summary>
        /// Each bound may be null on its own, and nothing checks that a minimum is at most its
        /// maximum.
        /// </summary>
        public double? MinNorth { get; }

        public double? MaxNorth { get; }

        public double? MinEast { get; }

        public double? MaxEast { get; }
    }
}
