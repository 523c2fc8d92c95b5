/*
 * Exposes the Objects sub-context, which is created lazily on first access and given this
 * context's ContextManager.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Object
{
    internal class ObjectContext : ApiContext, IObjectContext
    {
        private readonly Lazy<ObjectsContext> _objectsContext;

        public ObjectContext(ContextManager parent) : base(parent)
        {
            _objectsContext = new Lazy<ObjectsContext>(() => new ObjectsContext(ContextManager));
        }

        public IObjectsContext Objects => _objectsContext.Value;
    }
}
