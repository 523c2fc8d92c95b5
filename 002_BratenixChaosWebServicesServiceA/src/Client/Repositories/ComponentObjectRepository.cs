/*
 * Fetches component-object data from the service. Each method asks the request factory for a
 * request and sends it through the context's service client. A non-success status becomes a
 * ClientException carrying the status code and reason phrase. Otherwise the JSON body is streamed
 * through the inherited Serializer into DTOs or a bool, and assemblers map the DTOs to models.
 * Each method logs its failures through a method-scoped logger and rethrows them. The request
 * factory is supplied at construction, and the logger is derived from the context's log.
 */
using Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Chaos.WebServices.Service.Api.Logging;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    /// <summary>
    /// Context and Serializer used below come from the Repository base class.
    /// </summary>
    internal class ComponentObjectRepository : Repository
    {
        private readonly ApiLogContext _apiLog;

        /// <summary>
        /// Supplies every request this class sends; URL and parameter building is left to it.
        /// </summary>
        private ComponentObjectRequestFactory _requestFactory;
        
        public ComponentObjectRepository(ApiClientContext context, ComponentObjectRequestFactory requestFactory) : base(context)
        {
            _requestFactory = requestFactory;
            // Tagging the logger with this type lets entries from the different repositories be
            // told apart.
            _apiLog = context.Log.ForSource(typeof(ComponentObjectRepository));
        }
        
        /// <summary>
        /// All four arguments go unchanged to the factory; the result is a list of models, or null
        /// when the body is JSON null.
        /// </summary>
        public async Task<IEnumerable<ComponentObject>> GetAsync(Permission permission, string lan, string objectName, string objectDescription)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
                try
                {
                    log.Debug(ApiEventId.ComponentObjectRepositoryGetAsyncList, "Get component objects");

                    var request = _requestFactory.CreateGetRequest(permission, lan, objectName, objectDescription);
                    var response = await Context.ServiceClient.SendAsync(request);

                    // Only the reason phrase is passed, so this ClientException gets no parsed
                    // Error from the body.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    // The body is read as a stream and deserialized as it is read, and the chained
                    // using blocks dispose the JSON reader, text reader and stream in reverse
                    // order.
                    using (var dtosStream = await response.Content.ReadAsStreamAsync()) 
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentObjectDto>>(jsonReader);
                        // ToList runs the assembler now rather than when the caller enumerates.
                        // Object DTOs are the ones here whose assembler also receives the Context.
                        return dto?.Select(e => ComponentObjectAssembler.AsModel(e, Context)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentObjectRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    // A bare throw keeps the original stack trace, so callers see the
                    // ClientException or serializer error exactly as it was raised.
                    throw;
                }
        }

        /// <summary>
        /// Returns the service's JSON boolean answer for whether the given access applies to the
        /// object.
        /// </summary>
        public async Task<bool> HasAccess(int objectId, Access access)
        {
            using (var log = _apiLog.ForMethod(nameof(HasAccess)))
                try
                {
                    log.Debug(ApiEventId.ComponentObjectRepositoryHasAccess, "Check access");

                    var request = _requestFactory.CreateHasAccessRequest(objectId, access);
                    var response = await Context.ServiceClient.SendAsync(request);

                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtoStream = await response.Content.ReadAsStreamAsync()) 
                    using (var reader = new StreamReader(dtoStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        return Serializer.Deserialize<bool>(jsonReader);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentObjectRepositoryHasAccess, ex, "{message}", ex.Message);
                    throw;
                }
        }

        public async Task<IEnumerable<ComponentObjectConstructionId>> GetConstructionIds(int objectId, string area, string constructionId)
        {
            // Entries for this method are scoped under the GetAsync name; the debug entry uses the
            // literal event id 5200, while errors use ComponentObjectRepositoryGetConstructionIds.
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
                try
                {
                    log.Debug(5200, "Get component objects");

                    var request = _requestFactory.CreateGetConstructionIdsRequest(objectId, area, constructionId);
                    var response = await Context.ServiceClient.SendAsync(request);

                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync()) 
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentObjectConstructionIdDto>>(jsonReader);

                        // Same null rule as GetAsync; these DTOs are mapped without the context.
                        return dto?.Select(e => ComponentObjectConstructionIdAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentObjectRepositoryGetConstructionIds, ex, "{message}", ex.Message);
                    throw;
                }
        }
    }
}
