/*
 * Wraps a component subsystem and gives it display text: the subsystem code left-aligned in ten
 * characters, a dash, then the description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentSubSystemWrapper
    {
        public ComponentSubSystemWrapper(IComponentSubSystem subSystem)
        {
            Object = subSystem;
        }

        public IComponentSubSystem Object { get; }

        public override string ToString()
        {
            // A null subsystem yields "*"; subsystem "S2" gives "S2" plus eight spaces, "- " and
            // the description.
            return Object == null ? "*" : string.Format("{0,-10}- {1}", Object.SubSystem, Object.Description);
        }
    }
}
