/*
 * Acts as the entry point for the component-related contexts. Each of its nine sub-contexts is
 * created lazily on the first read of its property and reused after that. Every sub-context
 * receives the ContextManager exposed by the base ApiContext, so they all share one manager. The
 * constructor builds only the Lazy wrappers, so a sub-context that is never read is never
 * constructed.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentContext : ApiContext, IComponentContext
    {
        private readonly Lazy<ComponentsContext> _componentsContext;
        private readonly Lazy<ComponentObjectsContext> _objectsContext;
        private readonly Lazy<ComponentAreasContext> _areaContext;
        private readonly Lazy<ComponentLocationsContext> _locationContext;
        private readonly Lazy<ComponentSystemsContext> _systemContext;
        private readonly Lazy<ComponentTypesContext> _typeContext;
        private readonly Lazy<ComponentGroupsContext> _groupContext;
        private readonly Lazy<ComponentMetadataContext> _metadataContext;
        private readonly Lazy<ComponentCoordinateSystemContext> _coordinateSystemContext;

        public ComponentContext(ContextManager parent) : base(parent)
        {
            // These Lazy instances use the default thread-safe mode, so concurrent first reads
            // still produce a single instance per sub-context.
            _componentsContext = new Lazy<ComponentsContext>(() => new ComponentsContext(ContextManager));
            _objectsContext = new Lazy<ComponentObjectsContext>(() => new ComponentObjectsContext(ContextManager));
            _areaContext = new Lazy<ComponentAreasContext>(() => new ComponentAreasContext(ContextManager));
            _locationContext = new Lazy<ComponentLocationsContext>(() => new ComponentLocationsContext(ContextManager));
            _systemContext = new Lazy<ComponentSystemsContext>(() => new ComponentSystemsContext(ContextManager));
            _typeContext = new Lazy<ComponentTypesContext>(() => new ComponentTypesContext(ContextManager));
            _groupContext = new Lazy<ComponentGroupsContext>(() => new ComponentGroupsContext(ContextManager));
            _metadataContext = new Lazy<ComponentMetadataContext>(() => new ComponentMetadataContext(ContextManager));
            _coordinateSystemContext = new Lazy<ComponentCoordinateSystemContext>(() => new ComponentCoordinateSystemContext(ContextManager));
        }

        /// <summary>
        /// Reading one of these properties creates only that sub-context. If its constructor
        /// throws, Lazy caches the exception and rethrows it on every later read.
        /// </summary>
        public IComponentsContext Components => _componentsContext.Value;

        public IComponentObjectsContext Objects => _objectsContext.Value;

        public IComponentAreasContext Areas => _areaContext.Value;

        public IComponentLocationsContext Locations => _locationContext.Value;

        public IComponentSystemsContext Systems => _systemContext.Value;

        public IComponentTypesContext Types => _typeContext.Value;

        public IComponentGroupsContext Groups => _groupContext.Value;

        public IComponentMetadataContext Metadata => _metadataContext.Value;

        public IComponentCoordinateSystemContext CoordinateSystem => _coordinateSystemContext.Value;
    }
}
