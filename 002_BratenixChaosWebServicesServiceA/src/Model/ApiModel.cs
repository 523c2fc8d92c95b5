/*
 * Base for model types that keep the context manager they were built with, for subclasses to use.
 */
using Bratenix.Chaos.WebServices.Service.Api.Context;

namespace Bratenix.Chaos.WebServices.Service.Api.Model
{
    internal abstract class ApiModel
    {
        protected ContextManager Context { get; }

        protected ApiModel(ContextManager context)
        {
            Context = context;
        }
    }
}
