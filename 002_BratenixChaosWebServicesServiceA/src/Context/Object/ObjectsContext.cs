/*
 * Partial context for object operations, whose constructor only hands the manager to ApiContext.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Context.Object
{
    internal partial class ObjectsContext : ApiContext, IObjectsContext
    {
        public ObjectsContext(ContextManager contextManager) : base(contextManager)
        {
        }
    }
}
