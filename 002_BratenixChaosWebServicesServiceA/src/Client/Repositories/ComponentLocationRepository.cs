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
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    /// <summary>
    /// ComponentLocationRepository class - provides access to the component locations.
    /// </summary>
    internal class ComponentLocationRepository : Repository
    {
        private readonly ApiLogContext _apiLog;
        private ComponentLocationRequestFactory _requestFactory;

        public ComponentLocationRepository(ApiClientContext context, ComponentLocationRequestFactory requestFactory)
            : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentLocationRepository));
        }

        /// <summary>
        /// Asynchronous method to get <see cref="IEnumerable{T}"/> of <see cref="ComponentLocation"/>
        /// </summary>
        /// <param name="objectId">An object identifier to filter the component location by.</param>
        /// <param name="area">An area identifier to filter on.</param>
        /// <param name="location">A location identifier to filter on.</param>
        /// <param name="locationDescription">A location description identifier to filter on.</param>
        /// <param name="onlyInUse">A value indicating whether to only return locations in use (if true) or the entire values list (if false).</param>
        /// <returns></returns>
        /// <exception cref="ClientException"></exception>
        public async Task<IEnumerable<ComponentLocation>> GetAsync(int objectId, string area = null, string location = null, string locationDescription = null, bool onlyInUse = false)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    // Event id 5300 covers both the debug and error entries of this method.
                    log.Debug(ApiEventId.ComponentLocationRepositoryGetAsyncList, "Get component locations");

                    // All filters pass through to the factory unchanged; optional ones left null
                    // default there.
                    var request = _requestFactory.CreateGetRequest(objectId, area, location, locationDescription, onlyInUse);

                    var response = await Context.ServiceClient.SendAsync(request);

                    // Any non-success status becomes a ClientException that the catch logs and
                    // rethrows.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        // The body is read as a JSON array of location transfer objects.
                        var dto = Serializer.Deserialize<ICollection<ComponentLocationDto>>(jsonReader);

                        // A JSON null reply gives a null result; callers must handle it as well as
                        // an empty list.
                        return dto?.Select(e => ComponentLocationAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Every failure is logged once here with its message and then rethrown
                    // unchanged.
                    log.Error(ApiEventId.ComponentLocationRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }
    }
}
