using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    /// <summary>
    /// Client contract for finding, identifying and creating components. Every method is
    /// asynchronous. Only GetAsync takes a Permission, so the other methods carry no access level
    /// of their own.
    /// </summary>
    public interface IComponentsContext
    {
        /// <summary>
        /// Searches for components and returns them
        /// </summary>
        /// <param name="permission">Permission</param>
        /// <param name="objectId">Object id</param>
        /// <param name="componentId">Component id</param>
        /// <param name="returnData">Flags sent back to client</param>
        /// <param name="lan">Lan</param>
        /// <param name="object">Object</param>
        /// <param name="area">Area</param>
        /// <param name="location">Location</param>
        /// <param name="mainSystem">Main system</param>
        /// <param name="subSystem">Sub system</param>
        /// <param name="ktype">Component type</param>
        /// <param name="description">Description</param>
        /// <param name="komponentNamn">Component name</param>
        /// <param name="northMin">Reference system min north</param>
        /// <param name="northMax">Reference system max north</param>
        /// <param name="eastMin">Reference system min east</param>
        /// <param name="eastMax">Reference system max east</param>
        /// <param name="northMinTM">Natural system min north</param>
        /// <param name="northMaxTM">Natural system max north</param>
        /// <param name="eastMinTM">Natural system min east</param>
        /// <param name="eastMaxTM">Natural system max east</param>
        /// <param name="ownerGroup">Grupp</param>
        /// <param name="tunnelDoc">TunnelDoc</param>
        /// <returns>Components requested</returns>
        Task<IEnumerable<IComponent>> GetAsync(Permission permission, int? objectId = null, int? componentId = null, ComponentReturnData? returnData = null, string lan = null, string @object = null, string area = null, string location = null, string mainSystem = null, string subSystem = null,
            string ktype = null, string description = null, string komponentNamn = null, double? northMin = null, double? northMax = null, double? eastMin = null, double? eastMax = null,
            double? northMinTM = null, double? northMaxTM = null, double? eastMinTM = null, double? eastMaxTM = null, string ownerGroup = null, int? tunnelDoc = null);

        /// <summary>
        /// Format a component id, but doesn't touch database
        /// </summary>
        /// <param name="objectId">Id of VV_OBJEKT</param>
        /// <param name="area">Area</param>
        /// <param name="location">Location</param>
        /// <param name="mainSystem">Main system</param>
        /// <param name="subSystem">Sub system</param>
        /// <param name="ktype">K-type</param>
        /// <param name="number">Number</param>
        /// <param name="subKType">SubKtype</param>
        /// <returns></returns>
        Task<string> FormatId(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string number, string subKType);

        /// <summary>
        /// Format a component id, but doesn't touch database
        /// </summary>
        /// <param name="object">Actual component object</param>
        /// <param name="location">Actual component location</param>
        /// <param name="subSystem">Actual component subsystem</param>
        /// <param name="ktype">Actual component type (ktype)</param>
        /// <param name="number">Number</param>
        /// <param name="subKType">SubKtype</param>
        /// <returns></returns>
        Task<string> FormatId(IComponentObject @object, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype, string number, string subKType);

        /// <summary>
        /// Gets existing component identities
        /// </summary>
        /// <param name="componentObject">Component object</param>
        /// <param name="location">Component location</param>
        /// <param name="subSystem">Component sub system</param>
        /// <param name="ktype">Component type</param>
        /// <returns>Component identities (combination of initial letter, id, underliggare and possible "svans") in a string list</returns>
        Task<List<string>> GetComponentIdentitiesAsync(IComponentObject componentObject, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype);

        /// <summary>
        /// Gets the component references
        /// </summary>
        /// <param name="referenceId">Reference identifier</param>
        /// <returns>Enumerable with component references (object and component id combination)</returns>
        Task<IEnumerable<IComponentReference>> GetComponentReferencesFromReferenceIdAsync(string referenceId);

        /// <summary>
        /// Generates component id string
        /// </summary>
        /// <param name="parameters">Parameters</param>
        /// <returns>Generated component id string</returns>
        Task<string> GetComponentIdStringAsync(IComponentIdPartsParameters parameters);

        /// <summary>
        /// Component identified string built up by specific parameters (id and structure)
        /// </summary>
        /// <param name="componentIdString">Component id</param>
        /// <returns>Parsed component id parts</returns>
        Task<IComponentIdParts> GetComponentIdPartsAsync(string componentIdString);

        /// <summary>
        /// Creates new component in the component database
        /// </summary>
        /// <param name="objectId">object id</param>
        /// <param name="area">area</param>
        /// <param name="location">location</param>
        /// <param name="mainSystem">main system</param>
        /// <param name="subSystem">sub system</param>
        /// <param name="ktype">ktype</param>
        /// <param name="subKType">sub ktype</param>
        /// <param name="number">number</param>
        /// <param name="filename">filename</param>
        /// <param name="group">owner group</param>
        /// <returns>Created component</returns>
        Task<IComponent> CreateAsync(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string subKType, string number, string filename = null, string group = null);

        /// <summary>
        /// Creates new component in the component database
        /// </summary>
        /// <param name="object">object</param>
        /// <param name="location">location</param>
        /// <param name="subSystem">sub system</param>
        /// <param name="ktype">Ktype</param>
        /// <param name="subKType">sub ktype</param>
        /// <param name="number">number</param>
        /// <param name="filename">filename</param>
        /// <param name="group">owner group</param>
        /// <returns>Created component</returns>
        Task<IComponent> CreateAsync(IComponentObject @object, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype, string subKType, string number, string filename = null, IComponentGroup group = null);

        /// <summary>
        /// Creates a new sub component if parent component exists
        /// </summary>
        /// <param name="componentObject">object</param>
        /// <param name="location">location</param>
        /// <param name="subSystem">sub system</param>
        /// <param name="ktype">ktype</param>
        /// <param name="number">number</param>
        /// <param name="subComponent">sub component</param>
        /// <param name="filename">filename</param>
        /// <param name="group">owner group</param>
        /// <returns>Created sub component</returns>
        Task<IComponent> CreateSubComponentAsync(IComponentObject componentObject, IComponentLocation location, IComponentSubSystem subSystem, IComponentType ktype, string number, string subComponent, string filename = null, IComponentGroup group = null);
    }
}
