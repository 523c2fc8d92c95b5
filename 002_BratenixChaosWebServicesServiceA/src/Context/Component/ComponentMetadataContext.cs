/*
 * Reads metadata definitions, and the value lists attached to a metadata tag, from the metadata
 * repository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;

namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    internal class ComponentMetadataContext : ApiContext, IComponentMetadataContext
    {
        public ComponentMetadataContext(ContextManager contextManager) : base(contextManager)
        {
        }

        /// <summary>
        /// A null tag is passed on unchanged to the repository.
        /// </summary>
        public async Task<IEnumerable<IComponentMetadataDefinition>> GetAsync(string tag = null)
        {
            return await ApiClientContext.ComponentMetadataRepository.GetAsync(tag);
        }

        /// <summary>
        /// Unlike the other model-object overloads, a null definition does not throw here. The
        /// null-conditional turns it into a null tag, which is the same as calling the string
        /// overload with null.
        /// </summary>
        public async Task<IEnumerable<IValueListEntry>> GetValueListAsync(IComponentMetadataDefinition metadataDefinition, string filter1 = null, string filter2 = null)
        {
            return await ApiClientContext.ComponentMetadataRepository.GetValueListAsync(metadataDefinition?.Tag, filter1, filter2);
        }

        public async Task<IEnumerable<IValueListEntry>> GetValueListAsync(string tag, string filter1 = null, string filter2 = null)
        {
            return await ApiClientContext.ComponentMetadataRepository.GetValueListAsync(tag, filter1, filter2);
        }
    }
}
