/*
 * Fetches the areas of a component object from the area repository. Callers pass either the object
 * itself or its numeric id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentAreasContext : ApiContext, IComponentAreasContext
    {
        public ComponentAreasContext(ContextManager contextManager) : base(contextManager)
        {
        }

        /// <summary>
        /// Only the object's ObjectId is used, so a null object throws before any request. The
        /// area, description and onlyInUse filters pass through unchanged.
        /// </summary>
        public async Task<IEnumerable<IComponentArea>> GetAsync(IComponentObject @object, string area = null, string areaDescription = null, bool onlyInUse = false)
        {
            return await ApiClientContext.ComponentAreaRepository.GetAsync(@object.ObjectId, area, areaDescription, onlyInUse);
        }

        public async Task<IEnumerable<IComponentArea>> GetAsync(int objectId, string area = null, string areaDescription = null, bool onlyInUse = false)
        {
            return await ApiClientContext.ComponentAreaRepository.GetAsync(objectId, area, areaDescription, onlyInUse);
        }
    }
}
