/*
 * Immutable pair of an area code and its description, implementing IComponentArea; both values are
 * fixed by the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentArea : IComponentArea {
        [ExcludeFromCodeCoverage]
        public ComponentArea(string area, string description) {
            Area = area;
            Description = description;
        }

        public string Area { get; }
        public string Description { get; }
    }
}
