/*
 * Wraps a component group and gives it display text made of the group code, a comma and a space,
 * then the description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentGroupWrapper
    {
        public ComponentGroupWrapper(IComponentGroup componentGroup)
        {
            Object = componentGroup;
        }

        public IComponentGroup Object { get; }

        public override string ToString()
        {
            // A null group yields "*"; group "G1" with description "Pumps" gives "G1, Pumps".
            return Object == null ? "*" : Object.Group + ", " + Object.Description;
        }
    }
}
