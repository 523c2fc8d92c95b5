/*
 * Queries component systems and their sub-components from the service, using the same flow as the
 * other repositories. The factory builds the request, the context's service client sends it, and a
 * non-success status becomes a ClientException. The JSON body is then streamed through the
 * inherited Serializer. GetAsync maps a list of system DTOs, while GetSubComponents maps a keyed
 * set of sub-component lists into a SubComponentDictionary. Every caught exception is logged under
 * a method-scoped logger and rethrown unchanged.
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
using System.Net.Http;
using System.Threading.Tasks;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    internal class ComponentSystemRepository : Repository
    {
        private readonly ApiLogContext _apiLog;
        private ComponentSystemRequestFactory _requestFactory;
        
        public ComponentSystemRepository(ApiClientContext context, ComponentSystemRequestFactory requestFactory) : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentSystemRepository));
        }

        /// <summary>
        /// Only nameStdId is required; every other filter defaults to false or null and is
        /// forwarded to the factory exactly as given.
        /// </summary>
        public async Task<IEnumerable<ComponentSystem>> GetAsync(int nameStdId, bool fetchSubSystems = false, string mainSystem = null, string subSystem = null, string mainSystemDescription = null, int? objectId = null, string area = null, string location = null)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
                try
                {
                    log.Debug(ApiEventId.ComponentSystemRepositoryGetAsyncList, "Get component systems");

                    var request = _requestFactory.CreateGetRequest(nameStdId, fetchSubSystems, mainSystem, subSystem, mainSystemDescription, objectId, area, location);
                    var response = await Context.ServiceClient.SendAsync(request);

                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync()) 
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentSystemDto>>(jsonReader);
                        // A JSON null body returns null, not an empty sequence.
                        return dto?.Select(e => ComponentSystemAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentSystemRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
        }
        
        public async Task<ISubComponentDictionary> GetSubComponents(int nameStdId, string technicalSystem, string technicalSubSystem)
        {
            using (var log = _apiLog.ForMethod(nameof(GetSubComponents)))
                try
                {
                    // The debug entry uses the literal event id 5200, while the error entry below
                    // uses ComponentSystemRepositoryGetSubComponents.
                    log.Debug(5200, "Get component objects");

                    var request = _requestFactory.CreateGetSubComponentsRequest(nameStdId, technicalSystem, technicalSubSystem);
                    var response = await Context.ServiceClient.SendAsync(request);

                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new Newtonsoft.Json.JsonTextReader(reader))
                    {
                        // Expects a JSON object whose property names map to arrays of
                        // sub-component DTOs.
                        var dto = Serializer.Deserialize<Dictionary<string, List<SubComponentDto>>>(jsonReader);
                        // Each key's list becomes a list of ISubComponent models; for example
                        // {"A":[x,y]} gives key "A" with two entries. There is no null check here,
                        // so a JSON null body or a null list value throws inside the try and is
                        // logged and rethrown.
                        return new SubComponentDictionary(dto.ToDictionary(k => k.Key, k => k.Value.Select(c => SubComponentAssembler.AsModel(c)).ToList<ISubComponent>()));
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentSystemRepositoryGetSubComponents, ex, "{message}", ex.Message);
                    throw;
                }
        }
    }
}
