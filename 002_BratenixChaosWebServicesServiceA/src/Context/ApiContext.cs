/*
 * Base for internal API objects that need the shared ContextManager; ApiClientContext is read
 * through it on every access and is not cached here.
 */
using System.Diagnostics.CodeAnalysis;
using Bratenix.Chaos.WebServices.Service.Api.Client;

namespace Bratenix.Chaos.WebServices.Service.Api.Context
{
    internal abstract class ApiContext
    {
        [ExcludeFromCodeCoverage]
        protected ApiContext(ContextManager contextManager)
        {
            ContextManager = contextManager;
        }

        /// <summary>
        /// Reads ApiClientContext through ContextManager on every access, so a change made in the
        /// manager shows up on the next read.
        /// </summary>
        protected ApiClientContext ApiClientContext => ContextManager.ApiClientContext;
        protected ContextManager ContextManager { get; }
    }
}
