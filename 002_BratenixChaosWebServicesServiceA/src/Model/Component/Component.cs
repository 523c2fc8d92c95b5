/*
 * In-memory component that belongs to a parent object. Its deletion, save and position changes go
 * synchronously to the ComponentRepository of the shared ApiClientContext: each call starts an
 * async task and blocks on it with WaitEx. The documents, attributes and links lists are edited
 * only locally. Each edit first checks that the matching ComponentReturnData flag was loaded, then
 * that the component is not deleted.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Bratenix.Chaos.WebServices.Service.Api.Context;
using Bratenix.Chaos.WebServices.Service.Api.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
using Bratenix.Chaos.WebServices.Service.Api.Client.Extensions;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component {
    using Client.Extensions;

    internal class Component : ApiModel, IComponent {
        private readonly List<IProjectDocument> _documents;
        private readonly List<IComponentAttribute> _attributes;
        private readonly List<IComponentLink> _links;

        [ExcludeFromCodeCoverage]
        public Component(ContextManager context, ComponentObjectReference parent, int id) : base(context) {
            Id = id;
            Parent = parent;
            _documents = new List<IProjectDocument>();
            _attributes = new List<IComponentAttribute>();
            _links = new List<IComponentLink>();
        }

        /// <summary>
        /// Only this constructor sets ReturnData and Metadata. With the three-argument constructor
        /// both stay null, so every collection edit throws DataNotLoadedException and
        /// UpdatePosition has no Metadata to write to.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public Component(ContextManager context, ComponentObjectReference parent, int id, ComponentReturnData? returnData,
            ComponentMetadata metadata) : this(context, parent, id) {
            ReturnData = returnData;
            Metadata = metadata;
        }

        public int Id { get; }
        public IComponentObjectReference Parent { get; }

        public IComponentMetadata Metadata { get; }

        public ComponentReturnData? ReturnData { get; }

        public bool Deleted { get; private set; }

        /// <summary>
        /// Deleted takes the repository's boolean result, so a false result leaves the component
        /// usable. Once it is true, every guarded method throws ComponentDeletedException.
        /// </summary>
        public void Delete() {
            AssertNotDeleted();
            var task = Context.ApiClientContext.ComponentRepository.DeleteAsync(this);
            task.WaitEx();
            Deleted = task.Result;
        }

        public void Save() {
            AssertNotDeleted();
            var task = Context.ApiClientContext.ComponentRepository.UpdateAsync(this);
            task.WaitEx();
        }

        /// <summary>
        /// Writes the new coordinates into Metadata before calling the repository, so if the update
        /// fails the local values have already changed. The Slut values are written only when
        /// given: UpdatePosition(1, 2, 3) keeps the previous SlutX, SlutY and SlutZ.
        /// </summary>
        public void UpdatePosition(double x, double y, double z, double ? slutX = null, double ? slutY = null, double ? slutZ = null) {
            AssertNotDeleted();

            Metadata.X = x;
            Metadata.Y = y;
            Metadata.Z = z;
            if(slutX.HasValue) Metadata.SlutX = slutX.Value;
            if(slutY.HasValue) Metadata.SlutY = slutY.Value;
            if(slutZ.HasValue) Metadata.SlutZ = slutZ.Value;

            var task = Context.ApiClientContext.ComponentRepository.UpdatePositionAsync(this);
            task.WaitEx();
        }

        /// <summary>
        /// AsReadOnly wraps the live list, so callers see later additions and removals but cannot
        /// change the list through the wrapper.
        /// </summary>
        public IEnumerable<IProjectDocument> Documents => _documents.AsReadOnly();

        public IEnumerable<IComponentAttribute> Attributes => _attributes.AsReadOnly();

        public IEnumerable<IComponentLink> Links => _links.AsReadOnly();

        /// <summary>
        /// None of the Add, Delete or Clear methods calls the repository; each new entry gets this
        /// component as its Parent.
        /// </summary>
        public void AddDocument(string databaseName, string project, string name, string fileType) {
            AssertDataLoaded(ComponentReturnData.Documents, nameof(Documents));
            AssertNotDeleted();
            _documents.Add(new ProjectDocument(this, databaseName, project, name, fileType));
        }

        /// <summary>
        /// List.Remove matches by Equals. ProjectDocument defines no override, so only the same
        /// instance is removed, and the method returns false when that instance is not in the list.
        /// </summary>
        public bool DeleteDocument(IProjectDocument document) {
            AssertDataLoaded(ComponentReturnData.Documents, nameof(Documents));
            AssertNotDeleted();
            return _documents.Remove(document);
        }

        public void ClearDocuments() {
            AssertDataLoaded(ComponentReturnData.Documents, nameof(Documents));
            AssertNotDeleted();
            _documents.Clear();
        }

        public void AddAttribute(string attributeName, string unit, string value) {
            AssertDataLoaded(ComponentReturnData.Attributes, nameof(Attributes));
            AssertNotDeleted();
            _attributes.Add(new ComponentAttribute(this, attributeName, unit, value));
        }

        public bool DeleteAttribute(IComponentAttribute attribute) {
            AssertDataLoaded(ComponentReturnData.Attributes, nameof(Attributes));
            AssertNotDeleted();
            return _attributes.Remove(attribute);
        }

        public void ClearAttributes() {
            AssertDataLoaded(ComponentReturnData.Attributes, nameof(Attributes));
            AssertNotDeleted();
            _attributes.Clear();
        }

        public void AddLink(string linkName, string url) {
            AssertDataLoaded(ComponentReturnData.Links, nameof(Links));
            AssertNotDeleted();
            _links.Add(new ComponentLink(this, linkName, url));
        }

        public bool DeleteLink(IComponentLink link) {
            AssertDataLoaded(ComponentReturnData.Links, nameof(Links));
            AssertNotDeleted();
            return _links.Remove(link);
        }

        public void ClearLinks() {
            AssertDataLoaded(ComponentReturnData.Links, nameof(Links));
            AssertNotDeleted();
            _links.Clear();
        }

        private void AssertNotDeleted() {
            if(Deleted) throw new ComponentDeletedException();
        }

        /// <summary>
        /// Checks the data flag before the deleted state, so a deleted component without that data
        /// throws DataNotLoadedException. With ReturnData = Documents | Attributes, AddLink throws
        /// "Links data not loaded"; a null ReturnData fails every check.
        /// </summary>
        private void AssertDataLoaded(ComponentReturnData returnData, string name) {
            if(!ReturnData.HasValue || !ReturnData.Value.HasFlag(returnData)) throw new DataNotLoadedException($"{name} data not loaded");
        }
    }
}
