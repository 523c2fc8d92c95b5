/*
 * Looks up the groups of a component object through the group repository, optionally narrowed by a
 * permission.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentGroupsContext : ApiContext, IComponentGroupsContext
    {
        public ComponentGroupsContext(ContextManager contextManager) : base(contextManager)
        {
        }

        /// <summary>
        /// A null permission is forwarded as is. The object must not be null, because its ObjectId
        /// is read.
        /// </summary>
        public async Task<IEnumerable<IComponentGroup>> GetAsync(IComponentObject @object, Permission? permission)
        {
            return await ApiClientContext.ComponentGroupRepository.GetAsync(@object.ObjectId, permission);
        }

        public async Task<IEnumerable<IComponentGroup>> GetAsync(int objectId, Permission? permission)
        {
            return await ApiClientContext.ComponentGroupRepository.GetAsync(objectId, permission);
        }
    }
}
