/*
 * Reference pairing an object id with its ComponentObject, typed as IComponentObjectReference; all
 * its behaviour comes from the Reference base.
 */
using System.Diagnostics.CodeAnalysis;
using Bratenix.Common.Generic;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    internal class ComponentObjectReference : Reference<int, ComponentObject>, IComponentObjectReference {
        [ExcludeFromCodeCoverage]
        public ComponentObjectReference(int id, ComponentObject value) : base(id, value) { }
    }
}
