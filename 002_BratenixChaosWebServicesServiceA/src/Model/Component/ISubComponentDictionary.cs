/*
 * Maps each string key to a list of ISubComponent items.
 */
using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface ISubComponentDictionary : IDictionary<string, List<ISubComponent>>
    {
    }
}
