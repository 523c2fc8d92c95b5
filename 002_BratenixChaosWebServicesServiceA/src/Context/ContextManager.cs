/*
 * Serves as the root that holds the ApiClientContext and its own cache, and hands out the
 * component, object and common contexts. Each context is created lazily on first access and
 * receives this manager as its parent.
 */
using System;
using Bratenix.Chaos.WebServices.Service.Api.Client;
using Bratenix.Chaos.WebServices.Service.Api.Client.Cache;
using Bratenix.Chaos.WebServices.Service.Api.Context.Common;
using Bratenix.Chaos.WebServices.Service.Api.Context.Component;
using Bratenix.Chaos.WebServices.Service.Api.Context.Object;

namespace Bratenix.Chaos.WebServices.Service.Api.Context
{
    internal class ContextManager
    {
        private readonly Lazy<ComponentContext> _componentContext;
        private readonly Lazy<ObjectContext> _objectContext;
        private readonly Lazy<CommonContext> _commonContext;

        public ApiClientContext ApiClientContext { get; }

        /// <summary>
        /// Each manager instance creates its own CacheManager when it is constructed.
        /// </summary>
        public CacheManager Cache { get; } = new CacheManager();

        public ContextManager(ApiClientContext apiClientContext)
        {
            ApiClientContext = apiClientContext;

            // These lambdas capture this and run only on first access, after ApiClientContext has
            // already been assigned.
            _componentContext = new Lazy<ComponentContext>(() => new ComponentContext(this));
            _objectContext = new Lazy<ObjectContext>(() => new ObjectContext(this));
            _commonContext = new Lazy<CommonContext>(() => new CommonContext(this));
        }

        public IComponentContext ComponentContext => _componentContext.Value;

        public IObjectContext ObjectContext => _objectContext.Value; 
        
        public ICommonContext CommonContext => _commonContext.Value; 
    }
}
