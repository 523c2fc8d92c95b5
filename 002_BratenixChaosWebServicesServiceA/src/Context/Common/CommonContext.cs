/*
 * Groups the common sub-contexts. The value-list context is built lazily on first access and
 * receives this context's ContextManager.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Common
{
    internal class CommonContext : ApiContext, ICommonContext
    {
        private readonly Lazy<ValueListsContext> _valueListsContext;

        public CommonContext(ContextManager parent) : base(parent)
        {
            _valueListsContext = new Lazy<ValueListsContext>(() => new ValueListsContext(ContextManager));
        }

        public IValueListsContext ValueLists => _valueListsContext.Value;
    }
}
