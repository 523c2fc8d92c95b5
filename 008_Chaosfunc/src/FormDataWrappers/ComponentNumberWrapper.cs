/*
 * Wraps a Chaos component so that anything displaying it through ToString shows the component's
 * Nr.
 */
using System;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentNumberWrapper
    {
        public ComponentNumberWrapper(IComponent component)
        {
            Object = component;
        }

        public IComponent Object { get; }

        public override string ToString()
        {
            // A null Nr yields an empty string, never null.
            return Object.Metadata.Nr ?? "";
        }
    }
}
