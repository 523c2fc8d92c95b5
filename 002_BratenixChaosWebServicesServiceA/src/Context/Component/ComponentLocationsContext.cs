/*
 * Retrieves locations for a component object through the location repository. The overloads differ
 * only in whether the object, area and location arrive as model objects or as raw strings and ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentLocationsContext : ApiContext, IComponentLocationsContext
    {
        public ComponentLocationsContext(ContextManager contextManager) : base(contextManager)
        {
        }

        /// <summary>
        /// The area must be non-null because area.Area is read. A null location becomes a null
        /// location filter, and this overload always sends a null description filter.
        /// </summary>
        public async Task<IEnumerable<IComponentLocation>> GetAsync(IComponentObject @object, IComponentArea area, IComponentLocation location = null, bool onlyInUse = false)
        {
            return await ApiClientContext.ComponentLocationRepository.GetAsync(@object.ObjectId, area.Area, location?.Location, null, onlyInUse);
        }

        public async Task<IEnumerable<IComponentLocation>> GetAsync(IComponentObject @object, string area = null, string location = null, string locationDescription = null, bool onlyInUse = false)
        {
            return await ApiClientContext.ComponentLocationRepository.GetAsync(@object.ObjectId, area, location, locationDescription, onlyInUse);
        }
        
        /// <summary>
        /// Each string filter may be null and is passed through untouched, together with onlyInUse.
        /// </summary>
        public async Task<IEnumerable<IComponentLocation>> GetAsync(int objectId, string area = null, string location = null, string locationDescription = null, bool onlyInUse = false)
        {
            return await ApiClientContext.ComponentLocationRepository.GetAsync(objectId, area, location, locationDescription, onlyInUse);
        }
    }
}
