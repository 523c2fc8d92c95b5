/*
 * Fetches the entries of a value list in a given language. The factory builds the request and the
 * context's service client sends it. A non-success status becomes a ClientException holding the
 * status code and reason phrase. Otherwise the JSON array body is streamed through the inherited
 * Serializer into DTOs, which the assembler maps to entries. Exceptions are logged with the
 * method-scoped logger and rethrown.
 */
using Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Chaos.WebServices.Service.Api.Logging;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    internal class ValueListRepository : Repository
    {
        private readonly ApiLogContext _apiLog;
        private ValueListRequestFactory _requestFactory;

        public ValueListRepository(ApiClientContext context, ValueListRequestFactory requestFactory) : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ValueListRepository));
        }

        public async Task<IEnumerable<ValueListEntry>> GetAsync(ValueList valueList, string lan)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
                try
                {
                    // The list identifier is logged as a structured property, so entries can be
                    // filtered by which list was requested.
                    log.Debug(ApiEventId.ValueListRepositoryGetAsyncList, "Get value list, List={valueList}", valueList);

                    var request = _requestFactory.CreateGetRequest(valueList, lan);
                    var response = await Context.ServiceClient.SendAsync(request);

                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ValueListEntryDto>>(jsonReader);
                        // A JSON null body yields null; otherwise ToList builds the entries
                        // immediately, one per DTO, in the order the service returned them.
                        return dto?.Select(e => ValueListEntryAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ValueListRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
        }
    }
}
