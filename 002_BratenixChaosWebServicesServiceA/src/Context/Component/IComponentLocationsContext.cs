/*
 * Fetches component locations of an object. One overload takes model objects, an area and an
 * optional location; the other two take the object or its id with text filters for area, location
 * and description, all defaulting to null, and onlyInUse defaulting to false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentLocationsContext
    {
        Task<IEnumerable<IComponentLocation>> GetAsync(IComponentObject @object, IComponentArea area, IComponentLocation location = null, bool onlyInUse = false);
        Task<IEnumerable<IComponentLocation>> GetAsync(IComponentObject @object, string area = null, string location = null, string locationDescription = null, bool onlyInUse = false);
        Task<IEnumerable<IComponentLocation>> GetAsync(int objectId, string area = null, string location = null, string locationDescription = null, bool onlyInUse = false);
    }
}
