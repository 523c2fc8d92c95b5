/*
 * Passes value-list lookups straight through to the client's component value-list repository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Common
{
    internal class ValueListsContext : ApiContext, IValueListsContext
    {
        public ValueListsContext(ContextManager contextManager) : base(contextManager)
        {
        }

        public async Task<IEnumerable<IValueListEntry>> GetAsync(ValueList valueList, string lan = null)
        {
            // The value list and a null lan are forwarded unchanged, so the repository decides how
            // each is handled.
            return await ApiClientContext.ComponentValueListRepository.GetAsync(valueList, lan);
        }
    }
}
