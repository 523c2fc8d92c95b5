/*
 * Returns the coordinate system definitions by calling the coordinate system repository with no
 * filters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentCoordinateSystemContext : ApiContext, IComponentCoordinateSystemContext
    {
        public ComponentCoordinateSystemContext(ContextManager contextManager) : base(contextManager)
        {
        }

        public async Task<IEnumerable<IComponentCoordinateSystemDefinition>> GetAsync()
        {
            // Awaiting here, rather than returning the task directly, makes repository exceptions
            // surface through this method's own task.
            return await ApiClientContext.ComponentCoordinateSystemRepository.GetAsync();
        }
    }
}
