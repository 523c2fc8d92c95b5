/*
 * Immutable location record implementing IComponentLocation: an area, a location, a description
 * and an optional OffsetFlag, all fixed by the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    internal class ComponentLocation : IComponentLocation
    {
        [ExcludeFromCodeCoverage]
        public ComponentLocation(string area, string location, string description, decimal? offsetFlag)
        {
            Area = area;
            Location = location;
            Description = description;
            OffsetFlag = offsetFlag;
        }

        public string Area { get; }
        public string Location { get; }
        public string Description { get; }
        /// <summary>
        /// OffsetFlag is a nullable decimal, so null is kept as given.
        /// </summary>
        public decimal? OffsetFlag { get; }
    }
}
