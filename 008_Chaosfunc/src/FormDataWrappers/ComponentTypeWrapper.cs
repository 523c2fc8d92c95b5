/*
 * Wraps a component type and gives it display text: the KType code left-aligned in ten characters,
 * a dash, then the description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentTypeWrapper
    {
        public ComponentTypeWrapper(IComponentType ktype)
        {
            Object = ktype;
        }

        public IComponentType Object { get; }

        public override string ToString()
        {
            // A null type yields "*"; KType "T1" gives "T1" plus eight spaces, "- " and the
            // description.
            return Object == null ? "*" : string.Format("{0,-10}- {1}", Object.KType, Object.Description);
        }
    }
}
