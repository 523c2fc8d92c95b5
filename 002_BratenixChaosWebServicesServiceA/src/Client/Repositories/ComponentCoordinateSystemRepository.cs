/*
 * Fetches the full list of component coordinate system definitions from the service and turns each
 * received transfer object into a model through ComponentCoordinateAssembler. The request comes
 * from the injected factory and is sent through the shared service client held by the base
 * context. The JSON body is streamed straight into the serializer rather than read into a string
 * first. Any failure is logged and then rethrown unchanged.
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
using Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    /// <summary>
    /// ComponentCoordinateSystemRepository class - provides access to the component coordinate systems.
    /// </summary>
    internal class ComponentCoordinateSystemRepository : Repository
    {
        /// <summary>
        /// Logger bound to this type, created once in the constructor; each call opens its own
        /// method-level scope from it.
        /// </summary>
        private readonly ApiLogContext _apiLog;
        private ComponentCoordinateSystemRequestFactory _requestFactory;

        public ComponentCoordinateSystemRepository(ApiClientContext context, ComponentCoordinateSystemRequestFactory requestFactory)
            : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentCoordinateSystemRepository));
        }

        /// <summary>
        /// Asynchronous method to get <see cref="IEnumerable{T}"/> of <see cref="IComponentCoordinateSystemDefinition"/>
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ClientException"></exception>
        public async Task<IEnumerable<IComponentCoordinateSystemDefinition>> GetAsync()
        {
            // The method scope is disposed when the call ends, whether it returns normally or
            // throws.
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentsCoordinateSystemGetAsyncList, "Get component Coordinate Systems");

                    var request = _requestFactory.CreateGetRequest();

                    var response = await Context.ServiceClient.SendAsync(request);

                    // A non-success status becomes a ClientException before the body is touched,
                    // so an error response is never handed to the JSON deserializer.
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        // A JSON null body deserializes to null, and the null-conditional below
                        // then returns null instead of an empty list.
                        var dto = Serializer.Deserialize<ICollection<ComponentCoordinateSystemDto>>(jsonReader);

                        // ToList runs the mapping eagerly, so any assembler exception is raised
                        // inside the try and gets logged.
                        return dto?.Select(e => ComponentCoordinateAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(5400, ex, "{message}", ex.Message);
                    // A bare throw keeps the original stack trace, so callers receive the same
                    // exception that was logged.
                    throw;
                }
            }
        }
    }
}
