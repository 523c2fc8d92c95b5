/*
 * Wraps a component and shows it by the component name in its metadata.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentWrapper
    {
        public ComponentWrapper(IComponent component)
        {
            Object = component;
        }

        public IComponent Object { get; }

        public override string ToString()
        {
            // Object and Metadata must be non-null; a null name becomes an empty string.
            return Object.Metadata.KomponentNamn ?? "";
        }
    }
}
