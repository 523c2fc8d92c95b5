using System;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    /// <summary>
    /// A facility object that groups components. The rights it carries decide what a caller may do.
    /// </summary>
    public interface IComponentObject
    {
        /// <summary>
        /// Id of the object in the database
        /// </summary>
        int ObjectId { get; }

        /// <summary>
        /// Metadata for the object
        /// </summary>
        IComponentObjectMetadata Metadata { get;  }

        /// <summary>
        /// KML bounds file url relative to Route.BaseUrl
        /// </summary>
        Uri KmlBoundsUrl { get; }

        /// <summary>
        /// KML file url relative to Route.BaseUrl
        /// </summary>
        Uri KmlUrl { get; }

        /// <summary>
        /// Flags of the component object
        /// </summary>
        ComponentObjectFlags Flags { get; }


        /// <summary>
        /// Access rights to component object
        /// </summary>
        Permission EffectiveRights { get; }

        /// <summary>
        /// Sub components are looked up by technical system and sub system.
        /// </summary>
        ISubComponentDictionary GetSubComponents(string technicalSystem, string technicalSubSystem);
    }

    /// <summary>
    /// A construction id belonging to one object. ObjectId ties it to the IComponentObject.
    /// </summary>
    public interface IComponentObjectConstructionId
    {
        string ConstructionId { get; set; }
        string Description { get; set; }
        int ObjectId { get; set; }
    }
}
