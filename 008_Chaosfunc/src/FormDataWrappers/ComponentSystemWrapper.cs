/*
 * Wraps a component system and gives it display text: the main system code left-aligned in ten
 * characters, a dash, then the description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentSystemWrapper
    {
        public ComponentSystemWrapper(IComponentSystem system)
        {
            Object = system;
        }

        public IComponentSystem Object { get; }

        public override string ToString()
        {
            // A null system yields "*"; the padding keeps dashes aligned only for codes of ten
            // characters or fewer.
            return Object == null ? "*" : string.Format("{0,-10}- {1}", Object.MainSystem, Object.Description);
        }
    }
}
