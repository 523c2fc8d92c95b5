/*
 * Queries component objects: lists them for a permission with lan, name and description filters,
 * checks an Access level for an object id, and fetches construction ids within an area, optionally
 * narrowed by one construction id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

using Permission = Bratenix.Chaos.WebServices.Service.Api.Model.Security.Permission;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentObjectsContext
    {
        Task<IEnumerable<IComponentObject>> GetAsync(Permission permission, string lan, string objectName, string objectDescription);
        Task<bool> HasAccess(int objectId, Access access);
        Task<IEnumerable<ComponentObjectConstructionId>> GetConstructionIds(int objectId, string area, string constructionId = null);
    }
}
