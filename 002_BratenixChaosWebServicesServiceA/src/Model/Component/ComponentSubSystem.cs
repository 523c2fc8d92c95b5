/*
 * Sub-system code and description. Parent starts null; ComponentSystem's constructor sets it when
 * this instance is in the list passed to it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentSubSystem : IComponentSubSystem {
        [ExcludeFromCodeCoverage]
        public ComponentSubSystem(string subSystem, string description) {
            SubSystem = subSystem;
            Description = description;
        }

        public string SubSystem { get; }
        public string Description { get; }
        public IComponentSystem Parent { get; internal set; }
    }
}
