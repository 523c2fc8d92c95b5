/*
 * Fetches systems and sub-components. Systems can be looked up by model objects, by an object with
 * text filters, or by nameStdId with an optional object id; sub-components are fetched for one
 * technical system and sub-system via a component object or a nameStdId.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentSystemsContext
    {
        /// <summary>
        /// All filters here are models and default to null; there is no fetchSubSystems switch.
        /// </summary>
        Task<IEnumerable<IComponentSystem>> GetAsync(IComponentObject @object, IComponentSystem mainSystem = null, IComponentSubSystem subSystem = null, IComponentArea area = null, IComponentLocation location = null);
        /// <summary>
        /// fetchSubSystems is required here but defaults to false in the nameStdId overload.
        /// </summary>
        Task<IEnumerable<IComponentSystem>> GetAsync(IComponentObject @object, bool fetchSubSystems, string mainSystem = null, string subSystem = null, string mainSystemDescription = null, string area = null, string location = null);
        Task<IEnumerable<IComponentSystem>> GetAsync(int nameStdId, bool fetchSubSystems = false, string mainSystem = null, string subSystem = null, string mainSystemDescription = null, int? objectId = null, string area = null, string location = null);
        Task<ISubComponentDictionary> GetSubComponents(IComponentObject componentObject, string technicalSystem, string technicalSubSystem);
        Task<ISubComponentDictionary> GetSubComponents(int nameStdId, string technicalSystem, string technicalSubSystem);
    }
}
