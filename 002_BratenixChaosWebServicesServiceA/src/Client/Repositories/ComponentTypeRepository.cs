/*
 * Retrieves component type groups for a naming standard and a main and sub system pair. The query
 * can be narrowed by type, type description, object, area and location. The factory builds the
 * request, the context's service client sends it, and a non-success status becomes a
 * ClientException. Otherwise the JSON body is streamed into DTOs that the group assembler maps to
 * models. Any exception is logged and rethrown.
 */
using Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Chaos.WebServices.Service.Api.Logging;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    internal class ComponentTypeRepository : Repository
    {
        private readonly ApiLogContext _apiLog;
        private ComponentTypeRequestFactory _requestFactory;
        
        public ComponentTypeRepository(ApiClientContext context, ComponentTypeRequestFactory requestFactory) : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentTypeRepository));
        }

        /// <summary>
        /// nameStdId, mainSystem and subSystem are always forwarded; the remaining filters default
        /// to null and are passed on as they are.
        /// </summary>
        public async Task<IEnumerable<ComponentTypeGroup>> GetAsync(
            int nameStdId, string mainSystem, string subSystem, string ktype = null, string ktypeDescription = null, 
            int? objectId = null, string area = null, string location = null)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
                try
                {
                    log.Debug(ApiEventId.ComponentTypeRepositoryGetAsyncList, "Get component types");

                    var request = _requestFactory.CreateGetRequest(
                        nameStdId, mainSystem, subSystem, ktype, ktypeDescription, objectId, area, location);
                    var response = await Context.ServiceClient.SendAsync(request);

                    // The body is not read on failure, so the exception holds only the status code
                    // and reason phrase.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync()) 
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentTypeGroupDto>>(jsonReader);
                        // A JSON null body gives null; otherwise the result is a fully built list
                        // with one group per DTO, in the order received.
                        return dto?.Select(e => ComponentTypeGroupAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentTypeRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
        }
    }
}
