/*
 * Retrieves the component groups for one object, optionally narrowed to a single permission, and
 * converts each transfer object to a model with ComponentGroupAssembler. The permission argument
 * decides which of the factory's two request builders is used. The response then goes through a
 * status check, streamed JSON deserialization and mapping. Any exception is logged and rethrown.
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
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    /// <summary>
    /// ComponentGroupRepository class - provides access to the component groups.
    /// </summary>
    internal class ComponentGroupRepository : Repository
    {
        private readonly ApiLogContext _apiLog;
        private ComponentGroupRequestFactory _requestFactory;

        /// <summary>
        /// The context is dereferenced for its Log here, so it must carry a log; the factory is
        /// stored without a null check and is only used on the first GetAsync call.
        /// </summary>
        public ComponentGroupRepository(ApiClientContext context, ComponentGroupRequestFactory requestFactory)
            : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentGroupRepository));
        }

        /// <summary>
        /// Asynchronous method to get <see cref="IEnumerable{T}"/> of <see cref="ComponentGroup"/>
        /// </summary>
        /// <param name="objectId">An objectId to filter the result.</param>
        /// <param name="permission">An optional permission to filter the result.</param>
        /// <returns></returns>
        /// <exception cref="ClientException"></exception>
        public async Task<IEnumerable<ComponentGroup>> GetAsync(int objectId, Permission? permission)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentGroupRepositoryGetAsyncList, "Get component locations");

                    // A permission value selects CreateGetRequest with that value, while null
                    // selects CreateGetAllRequest; for example, GetAsync(7, null) asks for every
                    // group of object 7.
                    var request = permission != null
                                      ? _requestFactory.CreateGetRequest(objectId, permission.Value)
                                      : _requestFactory.CreateGetAllRequest(objectId);

                    var response = await Context.ServiceClient.SendAsync(request);

                    // The status is checked before reading, so a failed call surfaces as a
                    // ClientException carrying the HTTP status code and reason phrase.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        // The body must be a JSON array of group transfer objects; a literal null
                        // body yields a null result rather than an empty list.
                        var dto = Serializer.Deserialize<ICollection<ComponentGroupDto>>(jsonReader);

                        // Mapping is made eager with ToList while still inside the try, so
                        // conversion errors are logged along with request errors.
                        return dto?.Select(e => ComponentGroupAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentGroupRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    // Rethrowing with a bare throw keeps the stack trace intact after logging.
                    throw;
                }
            }
        }
    }
}
