/*
 * Asynchronously fetches the entries of a given value list; lan is optional and defaults to null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Common
{
    public interface IValueListsContext
    {
        Task<IEnumerable<IValueListEntry>> GetAsync(ValueList valueList, string lan = null);
    }
}
