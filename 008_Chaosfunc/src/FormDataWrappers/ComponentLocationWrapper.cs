/*
 * Wraps a component location and gives it display text: the location code left-aligned in ten
 * characters, a dash, then the description.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using System;

namespace Chaosfunc.FormDataWrappers
{
    class ComponentLocationWrapper
    {
        public ComponentLocationWrapper(IComponentLocation location)
        {
            Object = location;
        }

        public IComponentLocation Object { get; }

        public override string ToString()
        {
            // A null location yields "*"; a location code of twelve characters is not cut, so it
            // pushes the dash further right.
            return Object == null ? "*" : string.Format("{0,-10}- {1}", Object.Location, Object.Description);
        }
    }
}
