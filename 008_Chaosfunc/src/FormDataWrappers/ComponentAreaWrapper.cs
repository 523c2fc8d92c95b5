/*
 * Wraps a component area and gives it display text: the area code left-aligned in ten characters,
 * a dash, then the description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentAreaWrapper
    {
        public ComponentAreaWrapper(IComponentArea area)
        {
            Object = area;
        }

        public IComponentArea Object { get; }

        public override string ToString()
        {
            // A null area yields "*"; area "A1" gives "A1" plus eight spaces, then "- " and the
            // description.
            return Object == null ? "*" : string.Format("{0,-10}- {1}", Object.Area, Object.Description);
        }
    }
}
