/*
 * Queries main systems, subsystems and subcomponents for a component object, keyed by the
 * NameStdId in the object's metadata. The model-object overloads turn their arguments into the
 * string and id parameters of the system repository, while the id-based overloads pass values
 * straight through. In the overloads that take an object, its id is sent only when both area and
 * location are given.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    /// <summary>
    /// Contains methods related to <see cref="IComponentSystem"/> and <see cref="IComponentSubSystem"/>.
    /// </summary>
    internal class ComponentSystemsContext : ApiContext, IComponentSystemsContext
    {
        public ComponentSystemsContext(ContextManager contextManager) : base(contextManager)
        {
        }

        public async Task<IEnumerable<IComponentSystem>> GetAsync(IComponentObject @object, IComponentSystem mainSystem = null, IComponentSubSystem subSystem = null, IComponentArea area = null, IComponentLocation location = null)
        {
            // With only one of area and location given, objectId stays null. For example, area set
            // with a null location sends no object id but still sends the area string.
            int? objectId = null;
            if (area != null && location != null)
                objectId = @object.ObjectId;

            // Subsystems are fetched exactly when a main system is given. The subsystem filter is
            // dropped when mainSystem is null, even if subSystem is set, and the main-system
            // description filter is always null here.
            return await ApiClientContext.ComponentSystemRepository.GetAsync(
                @object.Metadata.NameStdId, 
                mainSystem != null, 
                mainSystem?.MainSystem, 
                mainSystem != null ? subSystem?.SubSystem : null,
                null,
                objectId, 
                area?.Area, 
                location?.Location);
        }

        public async Task<IEnumerable<IComponentSystem>> GetAsync(IComponentObject @object, bool fetchSubSystems = false, string mainSystem = null, string subSystem = null, string mainSystemDescription = null, string area = null, string location = null)
        {
            int? objectId = null;
            if (area != null && location != null)
                objectId = @object.ObjectId;

            // The caller chooses fetchSubSystems and the description filter directly here. The
            // object is still dereferenced, so it must be non-null.
            return await ApiClientContext.ComponentSystemRepository.GetAsync(@object.Metadata.NameStdId, 
                fetchSubSystems, mainSystem, subSystem, mainSystemDescription, 
                objectId, area, location);
        }

        public async Task<IEnumerable<IComponentSystem>> GetAsync(int nameStdId, 
            bool fetchSubSystems = false, string mainSystem = null, string subSystem = null, string mainSystemDescription = null, 
            int? objectId = default, string area = null, string location = null)
        {
            return await ApiClientContext.ComponentSystemRepository.GetAsync(nameStdId, 
                fetchSubSystems, mainSystem, subSystem, mainSystemDescription, 
                objectId, area, location);
        }

        public async Task<ISubComponentDictionary> GetSubComponents(IComponentObject componentObject, string technicalSystem, string technicalSubSystem)
        {
            // This check makes a missing object fail with ArgumentNullException rather than with a
            // NullReferenceException when Metadata is read.
            if (componentObject == null)
                throw new System.ArgumentNullException("componentObject");

            return await ApiClientContext.ComponentSystemRepository.GetSubComponents(componentObject.Metadata.NameStdId, technicalSystem, technicalSubSystem);
        }

        public async Task<ISubComponentDictionary> GetSubComponents(int nameStdId, string technicalSystem, string technicalSubSystem)
        {
            return await ApiClientContext.ComponentSystemRepository.GetSubComponents(nameStdId, technicalSystem, technicalSubSystem);
        }
    }
}
