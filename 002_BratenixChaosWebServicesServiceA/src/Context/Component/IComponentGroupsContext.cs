/*
 * Fetches component groups for an object given as a model or by id. The permission is nullable but
 * has no default, so callers must pass it, possibly as null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentGroupsContext
    {
        Task<IEnumerable<IComponentGroup>> GetAsync(IComponentObject @object, Permission? permission);
        Task<IEnumerable<IComponentGroup>> GetAsync(int objectId, Permission? permission);
    }
}
