/*
 * Immutable component type record: the KType code, its description and the SvansOk flag, all fixed
 * by the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentType : IComponentType {
        [ExcludeFromCodeCoverage]
        public ComponentType(string ktype, string description, bool svansOk) {
            KType = ktype;
            Description = description;
            SvansOk = svansOk;
        }

        public string KType { get; }
        public string Description { get; }
        public bool SvansOk { get; }
    }
}
