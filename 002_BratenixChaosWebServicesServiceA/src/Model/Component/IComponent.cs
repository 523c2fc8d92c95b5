using System;
using System.Collections.Generic;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    /// <summary>
    /// A component as the client holds it. Edits stay local until Save.
    /// </summary>
    public interface IComponent
    {
        /// <summary>
        /// Id of component
        /// </summary>
        int Id { get; }

        /// <summary>
        /// The parent
        /// </summary>
        IComponentObjectReference Parent { get; }

        /// <summary>
        /// Metadata for component
        /// </summary>
        IComponentMetadata Metadata { get; }

        /// <summary>
        /// Is deleted flag of component
        /// </summary>
        bool Deleted { get; }

        /// <summary>
        /// Filled only when the search asked for Documents in ComponentReturnData.
        /// </summary>
        IEnumerable<IProjectDocument> Documents { get; }

        /// <summary>
        /// Present only when Attributes was requested.
        /// </summary>
        IEnumerable<IComponentAttribute> Attributes { get;  }

        /// <summary>
        /// Present only when Links was requested.
        /// </summary>
        IEnumerable<IComponentLink> Links { get;  }

        /// <summary>
        /// Returns the value given to search
        /// </summary>
        ComponentReturnData? ReturnData { get; }

        /// <summary>
        /// Updates the position of the object, this does not touch the database until Save is called
        /// </summary>
        ///<param name="x">x-coordinate</param>
        ///<param name="y">y-coordinate</param>
        ///<param name="z">z-coordinate</param>
        void UpdatePosition(double x, double y, double z, double? slutX = null, double? slutY = null, double?slutZ = null);

        /// <summary>
        /// Saves any changes made to a component
        /// Expects that the User.Context parameter is set
        /// Use the User.ContextScope method to set it if necessary, otherwise NotSupportedException will be thrown
        /// </summary>
        void Save();

        /// <summary>
        /// Delete a component and all its references. The change is only local and Save() must be called to take effect on the server. 
        /// </summary>
        void Delete();

        /// <summary>
        /// Add document in local list (persists first on update)
        /// </summary>
        /// <param name="databaseName">Database name</param>
        /// <param name="project">Project name / path in database</param>
        /// <param name="name">Name in database</param>
        /// <param name="fileType">Filetype/Document type</param>
        void AddDocument(string databaseName, string project, string name, string fileType);

        /// <summary>
        /// Delete document in local list (persists first on update)
        /// </summary>
        /// <param name="document">Document to delete</param>
        /// <returns>True if found else false</returns>
        bool DeleteDocument(IProjectDocument document);

        /// <summary>
        /// Clears any pending additons made on the client, already persisted documents will need to be cleared via Save.
        /// </summary>
        void ClearDocuments();

        /// <summary>
        /// Add attribute in local list (persists first on update)
        /// </summary>
        /// <param name="attributeName">Attribute name</param>
        /// <param name="unit">Unit of attribute</param>
        /// <param name="value">Value of attribute</param>
        void AddAttribute(string attributeName, string unit, string value);

        /// <summary>
        /// Delete attribute in local list (persists first on update)
        /// </summary>
        /// <param name="attribute">Attribute to delete</param>
        /// <returns>True if found else false</returns>
        bool DeleteAttribute(IComponentAttribute attribute);

        /// <summary>
        /// Clears any pending additons made on the client, already persisted attributes will need to be cleared via Save.
        /// </summary>
        void ClearAttributes();

        /// <summary>
        /// Add link in local list (persists first on update)
        /// </summary>
        /// <param name="linkName">Link name</param>
        /// <param name="url">Url to link</param>
        void AddLink(string linkName, string url);

        /// <summary>
        /// Delete link in local list (persists first on update)
        /// </summary>
        /// <param name="link">Link to delete</param>
        /// <returns>True if found else false</returns>
        bool DeleteLink(IComponentLink link);

        /// <summary>
        /// Clears any pending additons made on the client, already persisted links will need to be cleared via Save.
        /// </summary>
        void ClearLinks();
    }
}
