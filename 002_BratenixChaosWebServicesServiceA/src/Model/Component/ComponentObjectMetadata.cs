/*
 * Immutable description of a component object: the Lan and Object codes with their descriptions,
 * plus NameStdId.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentObjectMetadata : IComponentObjectMetadata {
        [ExcludeFromCodeCoverage]
        public ComponentObjectMetadata(string lan, string lanDescription, string @object, string objectDescription, int nameStdId) {
            Lan = lan;
            LanDescription = lanDescription;
            Object = @object;
            ObjectDescription = objectDescription;
            NameStdId = nameStdId;
        }

        public string Lan { get; }
        public string LanDescription { get; }
        public string Object { get; }
        public string ObjectDescription { get; }
        /// <summary>
        /// ComponentObject.GetSubComponents passes this value as the first argument to
        /// ComponentSystemRepository.GetSubComponents.
        /// </summary>
        public int NameStdId { get; }
    }
}
