/*
 * Fetches metadata definitions, optionally filtered by tag, and value lists for one definition. A
 * value list can be requested with a definition model or directly by its tag, narrowed by two
 * optional filters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentMetadataContext
    {
        Task<IEnumerable<IComponentMetadataDefinition>> GetAsync(string tag = null);
        Task<IEnumerable<IValueListEntry>> GetValueListAsync(IComponentMetadataDefinition metadataDefinition, string filter1 = null, string filter2 = null);
        Task<IEnumerable<IValueListEntry>> GetValueListAsync(string tag, string filter1 = null, string filter2 = null); 
    }
}
