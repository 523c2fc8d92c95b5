/*
 * Formats, parses, looks up and creates component identities through the component repository. The
 * model-object overloads unpack the object, location, subsystem and type into the ids and strings
 * the repository expects, taking the main system from the subsystem's parent. The create calls and
 * the search also pass the ContextManager to the repository. Subcomponent creation falls back to
 * ordinary creation when the object lacks the SubComponents flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentsContext : ApiContext, IComponentsContext
    {
        public ComponentsContext(ContextManager contextManager) : base(contextManager)
        {
        }

        /// <summary>
        /// Location may be null, which sends null area and location. The subsystem, its Parent and
        /// ktype must be non-null.
        /// </summary>
        public async Task<string> FormatId(IComponentObject @object, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype, string number, string subKType)
        {
            return await ApiClientContext.ComponentRepository.FormatIdAsync(@object.ObjectId, location?.Area, location?.Location, subSystem.Parent.MainSystem, subSystem.SubSystem, ktype.KType, number, subKType);
        }

        public async Task<List<string>> GetComponentIdentitiesAsync(IComponentObject componentObject, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype)
        {
            // Only a subsystem of at most one character is accepted, because the repository
            // receives it as a single char through SubSystem[0].
            if (subSystem.SubSystem.Length > 1)
                throw new System.ArgumentException("Beteckning får inte vara längre än ett tecken");

            // Area and location are joined into one string, so area "A" with location "01" is sent
            // as "A01". The location must be non-null here.
            return await ApiClientContext.ComponentRepository.GetComponentIdentitiesAsync(componentObject.ObjectId,
                location.Area + location.Location, subSystem.Parent.MainSystem, subSystem.SubSystem[0],
                ktype.KType);
        }

        /// <summary>
        /// Every part is forwarded as given, in the same order as the model-object overload unpacks
        /// them.
        /// </summary>
        public async Task<string> FormatId(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string number, string subKType)
        {
            return await ApiClientContext.ComponentRepository.FormatIdAsync(objectId, area, location, mainSystem, subSystem, ktype, number, subKType);
        }

        /// <summary>
        /// The reference id is forwarded as is, and the repository's references are returned
        /// unchanged.
        /// </summary>
        public async Task<IEnumerable<IComponentReference>> GetComponentReferencesFromReferenceIdAsync(string referenceId)
        {
            return await ApiClientContext.ComponentRepository.GetReferencesFromReferenceIdAsync(referenceId);
        }

        /// <summary>
        /// Builds the id string from its separate parts, while GetComponentIdPartsAsync below
        /// performs the reverse split.
        /// </summary>
        public async Task<string> GetComponentIdStringAsync(IComponentIdPartsParameters parameters)
        {
            return await ApiClientContext.ComponentRepository.GetComponentIdStringAsync(parameters);
        }

        public async Task<IComponentIdParts> GetComponentIdPartsAsync(string componentIdString)
        {
            return await ApiClientContext.ComponentRepository.GetComponentIdPartsAsync(componentIdString);
        }

        /// <summary>
        /// This overload takes subKType before number, matching the repository's CreateAsync, while
        /// FormatId takes number before subKType. The location must be non-null here, but a null
        /// group sends a null group name.
        /// </summary>
        public async Task<IComponent> CreateAsync(IComponentObject @object, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype, string subKType, string number, string filename = null, IComponentGroup group = null)
        {
            return await ApiClientContext.ComponentRepository.CreateAsync(
                @object.ObjectId, 
                location.Area, 
                location.Location, 
                subSystem.Parent.MainSystem, 
                subSystem.SubSystem, 
                ktype.KType, 
                subKType, 
                number, 
                ContextManager, 
                filename,
                group?.Group);
        }

        /// <summary>
        /// Takes the same argument order as the model-object overload and forwards the group name
        /// directly.
        /// </summary>
        public async Task<IComponent> CreateAsync(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string subKType, string number, string filename = null, string group = null)
        {
            return await ApiClientContext.ComponentRepository.CreateAsync(
                objectId, area, location, mainSystem, subSystem, ktype, subKType, number, 
                ContextManager,
                filename,
                group);
        }

        public async Task<IComponent> CreateSubComponentAsync(IComponentObject componentObject, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype, string number, string subComponent, string filename = null, IComponentGroup group = null)
        {
            // For an object without the SubComponents flag, an ordinary component is created, with
            // subComponent passed as the subKType argument and number unchanged. Otherwise the
            // repository's subcomponent creation is called.
            if (!componentObject.Flags.HasFlag(ComponentObjectFlags.SubComponents))
                return await CreateAsync(componentObject, location, subSystem, ktype, subComponent, number, filename, group);

            return await ApiClientContext.ComponentRepository.CreateSubComponentAsync(
                componentObject.ObjectId,
                location.Area,
                location.Location,
                subSystem.Parent.MainSystem,
                subSystem.SubSystem,
                ktype.KType, 
                number, 
                subComponent, 
                ContextManager,
                filename,
                group?.Group);
        }

        /// <summary>
        /// Only permission is required. Every filter defaults to null and is forwarded in the same
        /// order to GetAsync2, together with the ContextManager.
        /// </summary>
        public async Task<IEnumerable<IComponent>> GetAsync(Permission permission, 
            int? objectId = null, int? componentId = null, ComponentReturnData? returnData = null, string lan = null, 
            string @object = null, string area = null, string location = null, string mainSystem = null, string subSystem = null, 
            string ktype = null, string description = null, string komponentNamn = null,
            double? northMin = null, double? northMax = null,
            double? eastMin = null, double? eastMax = null,
            double? northMinTM = null, double? northMaxTM = null,
            double? eastMinTM = null, double? eastMaxTM = null,
            string ownerGroup = null, int? tunnelDoc = null)
        {
            return await ApiClientContext.ComponentRepository.GetAsync2(permission,
                objectId, componentId, returnData, lan,
                @object, area, location, mainSystem, subSystem, ktype, description, komponentNamn,
                northMin, northMax, eastMin, eastMax, northMinTM, northMaxTM, eastMinTM, eastMaxTM,
                ownerGroup, tunnelDoc,
                ContextManager);
        }
    }
}
