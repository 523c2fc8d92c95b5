/*
 * Immutable pair of a group code and its description, implementing IComponentGroup; both values
 * are fixed by the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentGroup : IComponentGroup {
        [ExcludeFromCodeCoverage]
        public ComponentGroup(string group, string description) {
            Group = group;
            Description = description;
        }

        public string Group { get; }
        public string Description { get; }
    }
}
