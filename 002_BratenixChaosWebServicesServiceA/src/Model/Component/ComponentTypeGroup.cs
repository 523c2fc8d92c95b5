/*
 * Groups component types under a main-system and sub-system pair.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentTypeGroup : IComponentTypeGroup {
        [ExcludeFromCodeCoverage]
        public ComponentTypeGroup(string mainSystem, string subSystem, IEnumerable<IComponentType> types) {
            MainSystem = mainSystem;
            SubSystem = subSystem;
            // Copies the sequence into a new read-only list, so later changes to the source are
            // not seen; a null types argument makes ToList throw ArgumentNullException.
            Types = types.ToList().AsReadOnly();
        }

        public string MainSystem { get; }
        public string SubSystem { get; }
        public IReadOnlyList<IComponentType> Types { get; }
    }
}
