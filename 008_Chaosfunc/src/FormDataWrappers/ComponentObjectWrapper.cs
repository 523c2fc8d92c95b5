/*
 * Wraps a component object and builds its display text from its metadata: LAN and object joined by
 * "+", padded to ten characters, then a dash, the LAN description, a comma and the object
 * description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Chaosfunc.FormDataWrappers
{
    internal class ComponentObjectWrapper
    {
        public ComponentObjectWrapper(IComponentObject componentObject)
        {
            Object = componentObject;
        }

        public IComponentObject Object { get; }

        public override string ToString()
        {
            // This method has no null check, so Object and its Metadata must be set before
            // ToString runs.
            return string.Format("{0,-10}- {1},", Object.Metadata.Lan + "+" + Object.Metadata.Object, Object.Metadata.LanDescription) + " " + Object.Metadata.ObjectDescription;
        }
    }
}
