/*
 * Wraps the component object repository. It lists objects by permission, language and text
 * filters, checks access to an object id, and lists construction ids within an area.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentObjectsContext : ApiContext, IComponentObjectsContext
    {
        public ComponentObjectsContext(ContextManager contextManager) : base(contextManager)
        {
        }

        public async Task<IEnumerable<IComponentObject>> GetAsync(Permission permission, string lan, string objectName, string objectDescription)
        {
            return await ApiClientContext.ComponentObjectRepository.GetAsync(permission, lan, objectName, objectDescription);
        }

        /// <summary>
        /// This method is asynchronous despite lacking the Async suffix, so callers must await it
        /// to get the access result.
        /// </summary>
        public async Task<bool> HasAccess(int objectId, Access access)
        {
            return await ApiClientContext.ComponentObjectRepository.HasAccess(objectId, access);
        }

        /// <summary>
        /// A null constructionId is forwarded unchanged, while area has no default and must be
        /// supplied.
        /// </summary>
        public async Task<IEnumerable<ComponentObjectConstructionId>> GetConstructionIds(int objectId, string area, string constructionId = null)
        {
            return await ApiClientContext.ComponentObjectRepository.GetConstructionIds(objectId, area, constructionId);
        }
    }
}
