/*
 * Asynchronously fetches all coordinate system definitions; unlike the other component contexts it
 * takes no object or filter arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentCoordinateSystemContext
    {
        Task<IEnumerable<IComponentCoordinateSystemDefinition>> GetAsync();
    }
}
