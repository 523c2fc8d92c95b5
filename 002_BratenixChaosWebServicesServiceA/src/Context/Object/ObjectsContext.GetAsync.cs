/*
 * Fetches the component objects from the repository and returns a materialized list with one
 * IChaosObject per result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Object;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Object
{
    internal partial class ObjectsContext
    {
        public async Task<IEnumerable<IChaosObject>> GetAsync()
        {
            // Calls the repository with Permission.None and three null arguments.
            var objects = await ApiClientContext.ComponentObjectRepository.GetAsync(Permission.None, null, null, null);
            // ToList runs the projection now, so callers get a fixed list rather than a deferred
            // query.
            return objects.Select(o => (IChaosObject)new ChaosObject()).ToList();
        }
    }
}
