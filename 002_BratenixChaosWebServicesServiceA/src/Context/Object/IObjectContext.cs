/*
 * Exposes object lookup: the Objects property gives a context whose GetAsync asynchronously
 * returns a sequence of IChaosObject.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Object;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Object
{
    public interface IObjectContext
    {
        IObjectsContext Objects { get; }
    }

    public interface IObjectsContext
    {
        Task<IEnumerable<IChaosObject>> GetAsync();
    }
}
