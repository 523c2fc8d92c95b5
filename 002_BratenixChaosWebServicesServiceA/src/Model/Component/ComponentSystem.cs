/*
 * Main system with its sub-systems; construction links each ComponentSubSystem in the list back to
 * this instance as its Parent.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentSystem : IComponentSystem {
        [ExcludeFromCodeCoverage]
        public ComponentSystem(string mainSystem, string description, IEnumerable<IComponentSubSystem> subSystems) {
            MainSystem = mainSystem;
            Description = description;
            // ToList forces the Select to run now, so parents are set during construction. A null
            // list leaves SubSystems null, and other IComponentSubSystem types are kept without a
            // parent.
            SubSystems = subSystems?.Select(ts => {
                if(ts is ComponentSubSystem cts)
                    cts.Parent = this;
                return ts;
            }).ToList().AsReadOnly();
        }

        public string MainSystem { get; }
        public string Description { get; }
        public IReadOnlyList<IComponentSubSystem> SubSystems { get; }
    }
}
