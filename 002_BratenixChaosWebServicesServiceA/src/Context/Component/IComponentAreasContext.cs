/*
 * Fetches areas of a component object, given either as a model or by its id. Area and description
 * filters default to null and onlyInUse to false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentAreasContext
    {
        Task<IEnumerable<IComponentArea>> GetAsync(IComponentObject @object, string area = null, string areaDescription = null, bool onlyInUse = false);
        Task<IEnumerable<IComponentArea>> GetAsync(int objectId, string area = null, string areaDescription = null, bool onlyInUse = false);
    }
}
