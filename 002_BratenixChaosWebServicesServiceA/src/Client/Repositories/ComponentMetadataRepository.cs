/*
 * Reads component metadata definitions and metadata value lists from the service, each through its
 * own request builder on the injected factory and its own assembler. Both methods follow the same
 * sequence: build the request, send it through the context's service client, and reject a
 * non-success status with ClientException. They then stream-deserialize the JSON array and map
 * each element to a model. Errors of any kind are logged under the method's event id and rethrown,
 * so callers still receive them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Chaos.WebServices.Service.Api.Logging;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component.Data;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    /// <summary>
    /// ComponentMetadataRepository class - provides access to the old web api methods for metadata.
    /// </summary>
    internal class ComponentMetadataRepository : Repository
    {
        /// <summary>
        /// Logger bound to this type; both methods open their own method scope from it for each
        /// call.
        /// </summary>
        private readonly ApiLogContext _apiLog;
        private ComponentMetadataRequestFactory _requestFactory;

        public ComponentMetadataRepository(ApiClientContext context, ComponentMetadataRequestFactory requestFactory)
            : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentMetadataRepository));
        }

        /// <summary>
        /// Asynchronous method to get <see cref="IEnumerable{T}"/> of <see cref="IComponentMetadataDefinition"/>
        /// </summary>
        /// <param name="tag">An optional tag to filter the response by.</param>
        /// <returns></returns>
        /// <exception cref="ClientException"></exception>
        public async Task<IEnumerable<IComponentMetadataDefinition>> GetAsync(string tag = null)
        {
            // The scope is disposed on every exit path, including the rethrow in the catch block.
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentMetadataRepositoryGetAsyncList, "Get component metadata definitions");

                    // A null tag is passed through unchanged; whether it is left out of the query
                    // is decided by the factory.
                    var request = _requestFactory.CreateGetRequest(tag);

                    var response = await Context.ServiceClient.SendAsync(request);

                    // A failed status is turned into a ClientException before any deserialization
                    // is attempted.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        // Expects a JSON array of definition transfer objects; a null body
                        // produces a null result, not an empty list.
                        var dto = Serializer.Deserialize<ICollection<ComponentMetadataDefinitionDto>>(jsonReader);

                        // ToList forces the assembler to run inside the try, so a mapping error is
                        // logged like a transport error.
                        return dto?.Select(e => ComponentMetadataDefinitionAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentMetadataRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    // The exception is rethrown after logging, so callers must still handle it.
                    throw;
                }
            }
        }

        /// <summary>
        /// Asynchronous method to get <see cref="IEnumerable{T}"/> of <see cref="IValueListEntry"/>
        /// </summary>
        /// <param name="tag">An optional tag identifier to filter the response by.</param>
        /// <param name="filter1">An optional filter 1 identifier to filter the response by.</param>
        /// <param name="filter2">An optional filter 2 identifier to filter the response by.</param>
        /// <returns></returns>
        /// <exception cref="ClientException"></exception>
        public async Task<IEnumerable<IValueListEntry>> GetValueListAsync(string tag, string filter1 = null, string filter2 = null)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentMetadataRepositoryGetValueListAsync, "Get component metadata value list");

                    // The tag is always forwarded, while filter1 and filter2 may be null; how
                    // empty values end up in the query is decided by the factory.
                    var request = _requestFactory.CreateGetValueListRequest(tag, filter1, filter2);

                    var response = await Context.ServiceClient.SendAsync(request);

                    // The status is checked first, so a rejected call never reaches the JSON
                    // reader.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        // Expects a JSON array of value list entries; a null body makes the method
                        // return null.
                        var dto = Serializer.Deserialize<ICollection<ValueListEntryDto>>(jsonReader);

                        // Each entry is converted by ValueListEntryAssembler, and the list is
                        // materialized before the readers are disposed.
                        return dto?.Select(e => ValueListEntryAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentMetadataRepositoryGetValueListAsync, ex, "{message}", ex.Message);
                    // The bare throw rethrows the original exception after it has been logged.
                    throw;
                }
            }
        }
    }
}
