/*
 * Fetches component types grouped by main and sub-system. One overload takes model objects for
 * sub-system, area and location; the other takes nameStdId with text filters and an optional
 * object id. ktype and ktypeDescription narrow both.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentTypesContext
    {
        Task<IEnumerable<IComponentTypeGroup>> GetAsync(IComponentObject @object, IComponentSubSystem subSystem, string ktype = null, string ktypeDescription = null, IComponentArea area = null, IComponentLocation location = null);
        Task<IEnumerable<IComponentTypeGroup>> GetAsync(int nameStdId, string mainSystem, string subSystem, string ktype = null, string ktypeDescription = null, int? objectId = null, string area = null, string location = null);
    }
}
