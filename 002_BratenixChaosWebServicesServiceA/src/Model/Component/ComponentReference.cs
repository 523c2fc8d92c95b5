/*
 * Public immutable record of an object id, a component id and a string ReferenceId, all fixed by
 * the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    public class ComponentReference : IComponentReference {
        [ExcludeFromCodeCoverage]
        public ComponentReference(int objectId, int componentId, string referenceId) {
            ObjectId = objectId;
            ComponentId = componentId;
            ReferenceId = referenceId;
        }

        public int ObjectId { get; }
        public int ComponentId { get; }
        public string ReferenceId { get; }
    }
}
