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
    /// ComponentAreaRepository class - provides access to the component areas.
    /// </summary>
    internal class ComponentAreaRepository : Repository
    {
        /// <summary>
        /// The log context is scoped to this type, so entries name this repository as their source.
        /// </summary>
        private readonly ApiLogContext _apiLog;
        private ComponentAreaRequestFactory _requestFactory;

        public ComponentAreaRepository(ApiClientContext context, ComponentAreaRequestFactory requestFactory)
            : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentAreaRepository));
        }

        /// <summary>
        /// Asynchronous method to get <see cref="IEnumerable{T}"/> of <see cref="ComponentArea"/>
        /// </summary>
        /// <param name="objectId">An object identifier to filter the component area by.</param>
        /// <param name="area">An area identifier to filter on.</param>
        /// <param name="areaDescription">An area description to filter on.</param>
        /// <param name="onlyInUse">A value indicating whether to only return areas in use (if true) or the entire values list (if false).</param>
        /// <returns></returns>
        /// <exception cref="ClientException"></exception>
        public async Task<IEnumerable<ComponentArea>> GetAsync(int objectId, string area = null, string areaDescription = null, bool onlyInUse = false)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    // Event id 5400 is shared by the debug and error entries of this method.
                    log.Debug(ApiEventId.ComponentAreaRepositoryGetAsyncList, "Get component areas");

                    var request = _requestFactory.CreateGetRequest(objectId, area, areaDescription, onlyInUse);

                    // Any non-success status is turned into a ClientException carrying the status
                    // code and reason phrase, which the catch below logs and rethrows.
                    var response = await Context.ServiceClient.SendAsync(request);

                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    // The body is read as a stream and deserialized straight from it, so the whole
                    // JSON text is never held as a string.
                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentAreaDto>>(jsonReader);

                        // A JSON null body gives a null result rather than an empty list; callers
                        // must allow for both.
                        return dto?.Select(e => ComponentAreaAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Every failure, including the status exception thrown above, is logged once
                    // here and then rethrown unchanged with its stack trace.
                    log.Error(ApiEventId.ComponentAreaRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }
    }
}
