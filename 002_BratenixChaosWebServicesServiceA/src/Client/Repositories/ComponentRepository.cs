/*
 * Wraps the component web service as a repository. Each public method builds a request object
 * through the component request factory and sends it through Context.ServiceClient with no
 * cancellation. A non-success status becomes a ClientException. Otherwise the response body is
 * read as JSON, and DTOs are turned into models through the assemblers. Every method opens a log
 * scope for itself and, on failure, logs the error and rethrows it. The create methods get back
 * only a component number, so they then call the protected single-item GetAsync to return the full
 * component.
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
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Chaos.WebServices.Service.Api.Context;
using Bratenix.Chaos.WebServices.Service.Api.Logging;
using Bratenix.Chaos.WebServices.Service.Api.Model.Component;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Component;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    //--------------------------------------------------------------------
    // COMPONENT
    internal class ComponentRepository : Repository
    {
        /// <summary>
        /// Logger scoped to this repository type, built once in the constructor. Each method
        /// derives its own method-level scope from it, so entries can be told apart by method.
        /// </summary>
        private readonly ApiLogContext _apiLog;

        /// <summary>
        /// Builds every request this class sends. It is assigned only in the constructor.
        /// </summary>
        private ComponentRequestFactory _requestFactory;

        /// <summary>
        /// The context goes to the base class, which provides the Context used below for
        /// ServiceClient. The same context also supplies the logger source.
        /// </summary>
        public ComponentRepository(ApiClientContext context, ComponentRequestFactory requestFactory)
            : base(context)
        {
            _requestFactory = requestFactory;
            _apiLog = context.Log.ForSource(typeof(ComponentRepository));
        }

        /// <summary>
        /// Get components based on the given criteria.
        /// </summary>
        public async Task<IEnumerable<Model.Component.Component>> GetAsync(Permission permission, int? objectId, int? componentId,
            ComponentReturnData? returnData, string lan,
            string @object, string area, string location, string mainSystem, string subSystem, string ktype,
            string description, string komponentNamn,
            double? northMin, double? northMax, double? eastMin, double? eastMax, double? northMinTM,
            double? northMaxTM, double? eastMinTM, double? eastMaxTM,
            string ownerGroup, int? tunnelDoc, ContextManager contextManager)
        {
            // The log scope covers both the success path and the catch block, so the error entry
            // is written inside the same method scope and the scope is disposed on either exit.
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryGetAsyncList, "Get components");

                    // The request factory gets every filter unchanged, including the local and TM
                    // coordinate ranges. How nulls and empty strings turn into query criteria is
                    // decided there, not here.
                    ComponentRequest request = _requestFactory.CreateGetRequest(permission, objectId, componentId, returnData, lan,
                        @object, area, location, mainSystem, subSystem, ktype, description, komponentNamn, northMin, northMax, eastMin,
                        eastMax, northMinTM, northMaxTM, eastMinTM, eastMaxTM, ownerGroup, tunnelDoc);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    // A non-success status becomes a ClientException with only the status code and
                    // reason phrase, so the caller gets no response body. FormatIdAsync,
                    // GetComponentIdentitiesAsync, GetReferencesFromReferenceIdAsync, the create
                    // methods and UpdateAsync also pass response.Content.
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    // The body is streamed through StreamReader into JsonTextReader, so the JSON
                    // is parsed without first being copied into a string. The three using blocks
                    // dispose in reverse order once the result is built.
                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        // If the body is JSON null, dto is null, and the null-conditional below
                        // returns null instead of an empty list. A body of [] gives an empty list.
                        var dto = Serializer.Deserialize<ICollection<ComponentDto>>(jsonReader);

                        // ToList runs the assembler for each DTO now, while contextManager is at
                        // hand. This means callers enumerating later do not re-run the mapping
                        // each time.
                        return dto?.Select(e => ComponentAssembler.AsModel(e, contextManager)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    // Errors thrown inside the try, including the ClientException from the status
                    // check, are logged here. The bare throw then keeps the original stack trace
                    // for the caller.
                    log.Error(ApiEventId.ComponentRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Fetches a single component by object and component id with the permission the caller
        /// picks. The create methods call it with Permission.Write. The service answer is read as a
        /// collection, of which only the first element is used.
        /// </summary>
        protected async Task<Model.Component.Component> GetAsync(Permission permission, int objectId, int componentId, ContextManager contextManager)
        {
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryGetAsync, "Get component, ObjectId={objectId},ComponentId={componentId}", objectId, componentId);

                    // This factory overload takes only permission and the two ids, with no search
                    // criteria.
                    ComponentRequest request = _requestFactory.CreateGetRequest(permission, objectId, componentId);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentDto>>(jsonReader);

                        var result = dto?.Select(e => ComponentAssembler.AsModel(e, contextManager)).ToList();
                        // With a response of two components A and B, A is returned. An empty list
                        // or a null body gives null.
                        return result?.FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryGetAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Get components based on the given criteria.
        /// </summary>
        public async Task<IEnumerable<Model.Component.Component>> GetAsync2(Permission permission, int? objectId, int? componentId,
            ComponentReturnData? returnData, string lan,
            string @object, string area, string location, string mainSystem, string subSystem, string ktype,
            string description, string komponentNamn,
            double? northMin, double? northMax, double? eastMin, double? eastMax, double? northMinTM,
            double? northMaxTM, double? eastMinTM, double? eastMaxTM,
            string ownerGroup, int? tunnelDoc, ContextManager contextManager)
        {
            // Same flow as the public GetAsync, with the same event id, except that the request
            // comes from CreateGetRequest2.
            using (var log = _apiLog.ForMethod(nameof(GetAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryGetAsyncList, "Get components");

                    // All the difference from GetAsync lies in the request this factory method
                    // builds. Parsing and mapping below are identical.
                    ComponentRequest request = _requestFactory.CreateGetRequest2(permission, objectId, componentId, returnData, lan,
                        @object, area, location, mainSystem, subSystem, ktype, description, komponentNamn, northMin, northMax, eastMin,
                        eastMax, northMinTM, northMaxTM, eastMinTM, eastMaxTM, ownerGroup, tunnelDoc);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentDto>>(jsonReader);

                        // As in GetAsync, a JSON null body gives a null result rather than an
                        // empty sequence.
                        return dto?.Select(e => ComponentAssembler.AsModel(e, contextManager)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryGetAsyncList, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends the separate id parts to the service and returns the id string the service formats
        /// from them.
        /// </summary>
        public async Task<string> FormatIdAsync(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string number, string subKType)
        {
            using (var log = _apiLog.ForMethod(nameof(FormatIdAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryFormatIdAsync, "Format id");

                    ComponentFormatIdRequest request = _requestFactory.CreateFormatIdRequest(objectId, area, location, mainSystem,
                                                                subSystem, ktype, number, subKType);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    // Unlike the search methods, the response content is handed to
                    // ClientException, so the service's error body can reach the caller.
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        // The body is parsed as a JSON string. A quoted value such as "ABC" in the
                        // body comes back as ABC without the quotes.
                        return Serializer.Deserialize<string>(jsonReader);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryFormatIdAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// subSystem is a char here, while the other methods take it as a string.
        /// </summary>
        public async Task<List<string>> GetComponentIdentitiesAsync(int componentObjectId, string location, string mainSystem, char subSystem, string kType)
        {
            using (var log = _apiLog.ForMethod(nameof(GetComponentIdentitiesAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.GetComponentIdentities, "Get component identities");

                    // The factory builds the request from the object id and the location, system
                    // and type parts only.
                    var request = _requestFactory.CreateGetComponentIdentitiesRequest(componentObjectId, location, mainSystem, subSystem, kType);

                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        // Returns whatever string list the service sends. A JSON null body gives
                        // null, not an empty list.
                        return Serializer.Deserialize<List<string>>(jsonReader);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.GetComponentIdentities, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Looks up component references by a reference id string and maps them without a
        /// ContextManager.
        /// </summary>
        public async Task<IEnumerable<IComponentReference>> GetReferencesFromReferenceIdAsync(string referenceId)
        {
            using (var log = _apiLog.ForMethod(nameof(GetReferencesFromReferenceIdAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryGetReferencesFromReferenceId, "Get component references from reference id");

                    ComponentRefsFromRefIdRequest request = _requestFactory.CreateGetReferenceRequest(referenceId);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        var dto = Serializer.Deserialize<ICollection<ComponentReferenceDto>>(jsonReader);

                        // ComponentReferenceAssembler takes only the DTO. The result is
                        // materialized with ToList, and a null body gives null.
                        return dto?.Select(e => ComponentReferenceAssembler.AsModel(e)).ToList();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryGetReferencesFromReferenceId, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Asks the service to join the structured id parts into one component id string.
        /// </summary>
        public async Task<string> GetComponentIdStringAsync(IComponentIdPartsParameters parameters)
        {
            using (var log = _apiLog.ForMethod("GetReferencesFromReferenceIdAsync"))
            {
                try
                {
                    // Uses the numeric event id 5008, the same id GetComponentIdPartsAsync uses,
                    // so entries from both methods share one event id.
                    log.Debug(5008, "Get a component id string created from the different structured parts that makes up the component id.");

                    ComponentIdStringRequest request = _requestFactory.CreateGetComponentIdStringRequest(parameters);

                    var response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    // Read the data from response
                    using (Stream dtosstream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosstream))
                    {
                        // The body is returned as raw text with no JSON parsing. A JSON-encoded
                        // string body therefore keeps its quotes, unlike in FormatIdAsync.
                        return reader.ReadToEndAsync().Result;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(5008, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Does the reverse of GetComponentIdStringAsync: the service splits an id string into its
        /// structured parts, which come back as a single DTO, not a collection.
        /// </summary>
        public async Task<IComponentIdParts> GetComponentIdPartsAsync(string componentIdString)
        {
            using (var log = _apiLog.ForMethod(nameof(GetReferencesFromReferenceIdAsync)))
            {
                try
                {
                    log.Debug(5008, "Get the different parts of component id separated and structured according to the component id standard.");

                    ComponentIdPartsRequest request = _requestFactory.CreateGetComponentIdPartsRequest(componentIdString);

                    var response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    // Read the data from response
                    using (Stream dtosstream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosstream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        ComponentIdPartsDto dto = Serializer.Deserialize<ComponentIdPartsDto>(jsonReader);

                        // The DTO is mapped by ComponentIdPartsAssembler from the ComponentService
                        // controllers namespace, not by an assembler from this client's Assemblers
                        // namespace.
                        return Bratenix.Chaos.WebServices.ComponentService.Controllers.Component.Assemblers.ComponentIdPartsAssembler.AsModel(dto);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(5008, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        //--------------------------------------------------------------------
        // CREATE
        public async Task<IComponent> CreateAsync(int objectId, string area, string location, string mainSystem, string subSystem, string ktype, string subKType,
         string number, ContextManager contextManager, string filename = null, string group = null)
        {
            // Creates a component and then reads it back. The result is two HTTP calls: the create
            // request and a follow-up get.
            using (var log = _apiLog.ForMethod(nameof(CreateAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryCreateAsync, "Create component request");

                    // filename and group are optional and default to null. They are passed by name
                    // to the factory.
                    ComponentCreateRequest request = _requestFactory.CreateCreateRequest(objectId, area, location, mainSystem, subSystem, ktype, subKType, number, filename: filename, group: group);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    // A rejected create carries the response content into ClientException, and no
                    // follow-up get is made.
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        // Only the new component id from ComponentNumberDto is used. A JSON null
                        // body leaves dto null, and reading ComponentId then throws, which the
                        // catch logs and rethrows. If the follow-up get fails, the exception
                        // propagates even though the service has already created the component.
                        var dto = Serializer.Deserialize<ComponentNumberDto>(jsonReader);

                        // response doesn't contain the added component; as "new" component might not be returned,
                        // fetch the component by using Get method instead.
                        return await GetAsync(Permission.Write, objectId, dto.ComponentId, contextManager);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryCreateAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Works like CreateAsync, but the request names a parent component number and a
        /// subComponent value instead of a subKType.
        /// </summary>
        public async Task<IComponent> CreateSubComponentAsync(int objectId, string area, string location, string mainSystem, string subSystem, string ktype,
           string number, string subComponent, ContextManager contextManager, string filename = null, string group = null)
        {
            using (var log = _apiLog.ForMethod(nameof(CreateSubComponentAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryCreateSubComponent, "Create sub-component request");

                    // filename and group are passed here by position.
                    ComponentCreateSubComponentRequest request = _requestFactory.CreateCreateSubComponentRequest(objectId, area, location, mainSystem, subSystem, ktype,
                        number, subComponent, filename, group);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        // As in CreateAsync, the returned number is used only to fetch the created
                        // sub-component, with write permission.
                        var dto = Serializer.Deserialize<ComponentNumberDto>(jsonReader);

                        // response doesn't contain the added sub-component; as "new" component might not be returned,
                        // fetch the component by using Get method instead.
                        return await GetAsync(Permission.Write, objectId, dto.ComponentId, contextManager);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryCreateSubComponent, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        //--------------------------------------------------------------------
        // DELETE
        public async Task<bool> DeleteAsync(IComponent component)
        {
            // Convenience overload that pulls the object id and component id out of the component
            // and forwards to the id-based DeleteAsync.
            using (var log = _apiLog.ForMethod(nameof(DeleteAsync)))
            {
                try
                {
                    // A null component returns false without any request or debug log entry.
                    if (component == null) return false;

                    // The inner DeleteAsync logs its own failure and rethrows. This catch then
                    // logs the same exception again under a second event id, so one failed delete
                    // produces two error entries.
                    return await DeleteAsync(component.Metadata.ObjektId, component.Id);
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryDeleteAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// The service decides the outcome, and the boolean in the response body is returned as is.
        /// </summary>
        public async Task<bool> DeleteAsync(int objectId, int componentId)
        {
            using (var log = _apiLog.ForMethod(nameof(DeleteAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryDeleteByIdAsync, "Delete component");

                    ComponentDeleteRequest request = _requestFactory.CreateDeleteRequest(objectId, componentId);
                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    // Unlike the create and update calls, a failed delete does not pass the
                    // response content to ClientException.
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        return Serializer.Deserialize<bool>(jsonReader);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryDeleteByIdAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        //--------------------------------------------------------------------
        // UPDATE
        public async Task<bool> UpdateAsync(IComponent component)
        {
            // Sends the whole component to the service through a request the factory builds from
            // it, and returns the service's boolean answer.
            using (var log = _apiLog.ForMethod(nameof(UpdateAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryUpdateAsync, "Update component");

                    ComponentUpdateObjRequest request = _requestFactory.CreateUpdateRequest(component);

                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    // A failed update carries the response content into ClientException, so a
                    // caller can inspect the service's error body.
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase, response.Content);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        return Serializer.Deserialize<bool>(jsonReader);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryUpdateAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Sends a separate request built only for the component's position, apart from the full
        /// update in UpdateAsync.
        /// </summary>
        public async Task<bool> UpdatePositionAsync(IComponent component)
        {
            using (var log = _apiLog.ForMethod(nameof(UpdatePositionAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ComponentRepositoryUpdatePositionAsync, "Update component position");

                    ComponentUpdatePositionRequest request = _requestFactory.CreateUpdatePositionRequest(component);

                    HttpResponseMessage response = await Context.ServiceClient.SendAsync(request, System.Threading.CancellationToken.None);
                    // A non-success status here throws ClientException without the response
                    // content, unlike UpdateAsync.
                    if (!response.IsSuccessStatusCode) throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (Stream dtosStream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(dtosStream))
                    using (JsonTextReader jsonReader = new JsonTextReader(reader))
                    {
                        // The boolean parsed from the body is the service's answer to the position
                        // change.
                        return Serializer.Deserialize<bool>(jsonReader);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ComponentRepositoryUpdatePositionAsync, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }
    }
}
