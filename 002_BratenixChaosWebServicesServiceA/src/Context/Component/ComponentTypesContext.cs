/*
 * Lists component type groups for an object within one subsystem through the type repository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentTypesContext : ApiContext, IComponentTypesContext
    {
        public ComponentTypesContext(ContextManager contextManager) : base(contextManager)
        {
        }

        /// <summary>
        /// The main system is taken from subSystem.Parent, so subSystem and its parent must be
        /// non-null. The object must also be non-null for its metadata.
        /// </summary>
        public async Task<IEnumerable<IComponentTypeGroup>> GetAsync(IComponentObject @object, IComponentSubSystem subSystem, string ktype = null, string ktypeDescription = null, IComponentArea area = null, IComponentLocation location = null)
        {
            // As in the systems context, the object id is sent only when both area and location
            // are provided. For example, area set with a null location gives a null objectId but
            // still sends the area string.
            int? objectId = null;
            if (area != null && location != null)
                objectId = @object.ObjectId;

            return await ApiClientContext.ComponentTypeRepository.GetAsync(@object.Metadata.NameStdId, 
                subSystem.Parent.MainSystem, subSystem.SubSystem, 
                ktype, ktypeDescription, 
                objectId, area?.Area, location?.Location);
        }

        public async Task<IEnumerable<IComponentTypeGroup>> GetAsync(int nameStdId, string mainSystem, string subSystem, string ktype = null, string ktypeDescription = null, int? objectId = null, string area = null, string location = null)
        {
            return await ApiClientContext.ComponentTypeRepository.GetAsync(nameStdId, 
                mainSystem, subSystem, 
                ktype, 
                ktypeDescription, 
                objectId, area, location);
        }
    }
}
