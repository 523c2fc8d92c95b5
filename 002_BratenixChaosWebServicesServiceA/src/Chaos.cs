/*
 * Gives access to the Chaos web services through a client that has to be initialized before use.
 * InitAsync reads the authentication endpoint and the service settings from the settings service
 * at the given address, then creates the OAuth2 authentication and two lazy factories. The first
 * read of Component, Object or Common builds the context manager, which reads ApiClientContext and
 * so builds the client context. If no credentials are held at that point, the credential provider
 * is asked for them and Login2 runs until a login succeeds or the provider returns null. Login and
 * Login2 need a completed InitAsync, because the authentication object is only created there.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Chaos.Common.Enums;
using Bratenix.Chaos.WebServices.Common.Contract.Transfer.Settings;
using Bratenix.Chaos.WebServices.Service.Api.Authentication;
using Bratenix.Chaos.WebServices.Service.Api.Client;
using Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.Extensions;
using Bratenix.Chaos.WebServices.Service.Api.Client.RequestFactories;
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Chaos.WebServices.Service.Api.Context;
using Bratenix.Chaos.WebServices.Service.Api.Logging;
using Bratenix.Chaos.WebServices.Service.Api.Model.Settings;
using Bratenix.Common.Counters;
using Bratenix.Common.ServiceClient.Authentication;
using Bratenix.Common.ServiceClient.Authentication.Exceptions;
using Bratenix.Common.ServiceClient.Authentication.OAuth2;
using Bratenix.Common.ServiceClient.CircuitBreakers;
using Bratenix.Common.ServiceClient.RetryPolicies;
using Bratenix.Chaos.WebServices.Service.Contract.Serialization;
using System.IO;
using Newtonsoft.Json;
using Bratenix.Common.Extensions;
using Bratenix.Chaos.WebServices.Service.Api.Context.Component;
using Bratenix.Chaos.WebServices.Service.Api.Context.Object;
using Bratenix.Chaos.WebServices.Service.Api.Context.Common;

namespace Bratenix.Chaos.WebServices.Service.Api
{
    /// <summary>
    /// Implements client API for Chaos webservices
    /// </summary>
    public class Chaos : IDisposable
    {
        /// <summary>
        /// Default for both public constructors, and the attempt count handed to every circuit
        /// breaker this class creates.
        /// </summary>
        private const int DefaultMaxRequestAttempts = 5;
        private const int DefaultAuthEndpointRetrievalTimeout = 60;

        /// <summary>
        /// Static, so every instance shares one log; disposing any instance flushes it for all of
        /// them.
        /// </summary>
        private static readonly Lazy<ApiLog> _apiLog = new Lazy<ApiLog>(() => new ApiLog());

        /// <summary>
        /// Null until initialization succeeds, so Component, Object and Common return null before
        /// then.
        /// </summary>
        private Lazy<ContextManager> _contextManager;
        /// <summary>
        /// Also null before initialization; each successful initialization replaces it with a new
        /// Lazy.
        /// </summary>
        private Lazy<ApiClientContext> _apiClientContext;
        /// <summary>
        /// Created during initialization. Login, Login2 and CreateApiClientContext all rely on it.
        /// </summary>
        private OAuth2Authentication _authentication;
        /// <summary>
        /// The constructor falls back to DefaultCredentialProvider.Instance, so null is never
        /// stored here.
        /// </summary>
        private readonly ICredentialProvider _credentialProvider;
        /// <summary>
        /// Assigned at the end of initialization; GetComponentServiceEndpoint reads the component
        /// service URL from it.
        /// </summary>
        private ServiceSettings _serviceSettings;
        private readonly string _serviceAddress;
        /// <summary>
        /// Passed to each HttpClientCircuitBreaker, including the unauthenticated ones used for the
        /// settings lookups.
        /// </summary>
        private readonly int _maxRequestAttempts;
        /// <summary>
        /// Set only after every initialization step has succeeded, so a failed InitAsync leaves it
        /// false and the next call tries again.
        /// </summary>
        private bool _initialized;
        private bool _initializationThreadRunning;
        private readonly ApiLogContext _apiLogContext;


        private bool _disposed = false;
        /// <summary>
        /// A semaphore rather than a thread-bound lock, since initialization awaits while holding
        /// it and may resume on another thread. Initialization must not re-enter itself.
        /// </summary>
        private readonly SemaphoreSlim _initializationLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Returns service address, optionally including the scheme and service path
        /// </summary>
        public string ServiceAddress { get => _serviceAddress; }

        /// <summary>
        /// Starts as an empty response, so its ResultCode can be read before any login. Each Login
        /// or Login2 call that returns replaces it, with null too if authentication returned null.
        /// </summary>
        public ServerResponseChaosLogin ServerResponse { get; set; } = new ServerResponseChaosLogin();

        /// <summary>
        /// Holds the client id as text; the default of -1 is stored as "-1" and passed on to
        /// OAuth2Authentication.
        /// </summary>
        private string _clientId = "";
        private string _clientVersion="";

        /// <summary>
        /// Constructs the API client
        /// </summary>
        /// <param name="serviceAddress">Service address, optionally including the scheme and service path</param>
        /// <param name="maxRequestAttempts">Max number of attempts for each request</param>
        public Chaos(string serviceAddress, int maxRequestAttempts = DefaultMaxRequestAttempts) : this(serviceAddress, maxRequestAttempts, null, -1, "") { }

        /// <summary>
        /// Constructs the API client with a custom credential provider
        /// </summary>
        /// <param name="serviceAddress">Service address, optionally including the scheme and service path</param>
        /// <param name="credentialProvider">Credential provider that can supply credentials on demand</param>
        /// <param name="maxRequestAttempts">Max number of attempts for each request</param>
        /// <param name="clientId">ClientId for the client</param>
        /// <param name="clientVersion">ClientVersion for the client</param>
        public Chaos(string serviceAddress, ICredentialProvider credentialProvider, int maxRequestAttempts = DefaultMaxRequestAttempts, int clientId = -1, string clientVersion = "") : this(serviceAddress, maxRequestAttempts, credentialProvider ?? DefaultCredentialProvider.Instance,clientId,clientVersion) { }

        /// <summary>
        /// Both public constructors end up here. The one without a credential provider passes null,
        /// which becomes the default provider below.
        /// </summary>
        private Chaos(string serviceAddress, int maxRequestAttempts, ICredentialProvider credentialProvider,int clientId,string clientVersion)
        {
            _serviceAddress = serviceAddress;
            _maxRequestAttempts = maxRequestAttempts;
            _credentialProvider = credentialProvider ?? DefaultCredentialProvider.Instance;
            _clientId = clientId.ToString();
            _clientVersion = clientVersion;
            _initialized = false;
            _apiLogContext = _apiLog.Value.ForSource(typeof(Chaos));

            

            // Creating the client does no network work; that happens only in InitAsync.
            _apiLogContext.Information(ApiEventId.ChaosInit, "Client created. ThreadId={ThreadId}", Thread.CurrentThread.ManagedThreadId);

            // Dispose unsubscribes again, so the handler keeps no disposed instance reachable.
            AppDomain.CurrentDomain.UnhandledException += LogUnhandledEvents;
        }

        /// <summary>
        /// ExceptionObject may be an object that is not an Exception; such objects are skipped and
        /// nothing is logged.
        /// </summary>
        private void LogUnhandledEvents(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                _apiLogContext.Error(ApiEventId.UnhandledExceptionError, exception, "Unhandled exception. ThreadId={ThreadId}", Thread.CurrentThread.ManagedThreadId);
            }
        }

        /// <summary>
        /// Initializes the client
        /// </summary>
        public async Task InitAsync()
        {
            // Skips the work once initialized. Two threads can still both pass the flag check; the
            // second waits for the lock and then runs initialization again.
            if (!_initialized) await InternalInitAsync();
        }

        /// <summary>
        /// The steps run in a fixed order: authentication endpoint, then service settings, then the
        /// authentication object, then the lazy factories, and the flag last. A failure at any step
        /// leaves the earlier fields as they were. The error is logged at the step, again in the
        /// enclosing catch blocks and again in the outer catch.
        /// </summary>
        private async Task InternalInitAsync()
        {
            // Waits for the lock, so concurrent callers run initialization one after another,
            // never at the same time.
            await _initializationLock.WaitAsync();
            try
            {
                using (var log = _apiLogContext?.ForMethod(nameof(InternalInitAsync)))
                {
                    try
                    {
                        Uri authEndpoint;
                        try
                        { 
                            authEndpoint = await GetAuthEndpointAsync(_serviceAddress);
                        }
                        catch (Exception e)
                        {
                            log?.Error(ApiEventId.ChaosGetAuthEndpoint, e, "There was an error retrieving the authentication endpoint. ThreadId={ThreadId}",
                             Thread.CurrentThread.ManagedThreadId);
                            // Any failure here is wrapped, including the AuthenticationException
                            // raised for a null response, so callers see only
                            // ClientInitializationException from this step.
                            throw new ClientInitializationException("There was an error retrieving the authentication endpoint", e);
                        }

                        ServiceSettings serviceSettings;
                        try
                        {
                            serviceSettings = await GetServicesSettingsAsync(_serviceAddress);
                        }
                        catch (AuthenticationException authException)
                        {
                            log?.Error(ApiEventId.ChaosGetServiceSettings, authException, "There was an error retrieving service settings. ThreadId={ThreadId}",
                                Thread.CurrentThread.ManagedThreadId);
                            // Authentication errors from the settings lookup are rethrown
                            // unwrapped, unlike at the endpoint step, so callers can tell them
                            // apart from other initialization failures.
                            throw;
                        }
                        catch (Exception e)
                        {
                            log?.Error(ApiEventId.ChaosGetServiceSettings, e, "There was an error retrieving service settings. ThreadId={ThreadId}",
                                Thread.CurrentThread.ManagedThreadId);
                            // All other settings failures are wrapped, the same way as at the
                            // endpoint step.
                            throw new ClientInitializationException("There was an error retrieving service settings", e);
                        }

                        // A repeated initialization replaces this object, and any credentials set
                        // through an earlier Login go with it.
                        _authentication = new OAuth2Authentication(authEndpoint,null, _apiLogContext, _clientId,_clientVersion);


                        // With PublicationOnly, several threads may run a factory at once, the
                        // first result wins, and an exception is not cached, so the next read
                        // tries again. With ExecutionAndPublication only one thread runs the
                        // factory, but an exception it throws is cached and rethrown on every
                        // later read of that Lazy.
                        var executionMode = _credentialProvider.SupportsRetries
                            ? LazyThreadSafetyMode.PublicationOnly
                            : LazyThreadSafetyMode.ExecutionAndPublication;
                        // Both Lazies are assigned before the flag is set, because the context
                        // manager factory reads ApiClientContext and so needs the client context
                        // Lazy to exist already.
                        _apiClientContext = new Lazy<ApiClientContext>(CreateApiClientContext, executionMode);
                        _contextManager = new Lazy<ContextManager>(CreateContextManager, executionMode);
                        _serviceSettings = serviceSettings;
                        // Set last, so a caller that sees it true also finds the authentication,
                        // both Lazies and the settings in place.
                        _initialized = true;

                        log?.Debug(ApiEventId.ChaosInit, "Initialization completed successfully. ThreadId={ThreadId}",
                            Thread.CurrentThread.ManagedThreadId);
                    }
                    catch (ExpiredUserInfoException e)
                    {
                        log?.Debug(ApiEventId.ChaosInit, e, "There was an error during initialization. ThreadId={ThreadId}",
                            Thread.CurrentThread.ManagedThreadId);
                        throw;
                    }
                    catch (Exception e)
                    {
                        log?.Debug(ApiEventId.ChaosInit, e, "There was an error during initialization. ThreadId={ThreadId}",
                            Thread.CurrentThread.ManagedThreadId);
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                // Reached for every failure in the block above, so each error is logged once more
                // here before it propagates.
                _apiLogContext?.Debug(ApiEventId.ChaosInit, e, "There was an error during initialization. ThreadId={ThreadId}",
                    Thread.CurrentThread.ManagedThreadId);
                throw;
            }
            finally
            {
                // Released in finally, so a failed initialization does not block later InitAsync
                // calls.
                _initializationLock.Release();
            }
        }

        /// <summary>
        /// Runs as a Lazy factory on the first read of ApiClientContext. It makes sure credentials
        /// exist, then builds the service client for the component service URL taken from the
        /// settings.
        /// </summary>
        private ApiClientContext CreateApiClientContext()
        {
            if (!_authentication.HasCredentials())
            {
                try
                {
                    // ServerResponse now holds the response of the last login attempt that
                    // returned. If the provider supplied no credentials, it is the response stored
                    // before.
                    if (RenewCredentials() != ChaosLoginResultEnum.Success)
                    {
                        // Expired user info gets its own exception, carrying the server JSON.
                        // Every other failure becomes NotLoggedInException with the result code
                        // and JSON. Both leave through the Lazy to whoever read Component, Object
                        // or Common.
                        if(ServerResponse.ResultCode == ChaosLoginResultEnum.UserInfoExpired)
                            throw new ExpiredUserInfoException() { Json = ServerResponse.Json };
                        throw new NotLoggedInException() { ResultCode = ServerResponse.ResultCode, Json = ServerResponse.Json };
                    }
                }
                catch (Exception) 
                {  
                    throw ;
                }



                
            }


            // Each build creates a new circuit breaker named "ApiCircuitBreaker", with fresh
            // counters and the configured attempt count.
            return new ApiClientContext(new ServiceClient(
                    GetComponentServiceEndpoint(_serviceAddress),
                    _authentication,
                    new HttpClientCircuitBreaker("ApiCircuitBreaker", HttpClientRetryPolicyChain.DefaultFactory(), new CounterCollection(), _maxRequestAttempts),
                    _apiLogContext),
                _apiLog.Value);
        }

        /// <summary>
        /// Reading ApiClientContext here starts the other Lazy, so the first read of any context
        /// can trigger a credential prompt and login.
        /// </summary>
        private ContextManager CreateContextManager()
        {
            return new ContextManager(ApiClientContext);
        }



        /// <summary>
        /// Returns true when the server reports Success or returns no response at all. Returns
        /// false for any other result code and for the two caught exception types. Any other
        /// exception propagates to the caller.
        /// </summary>
        public async Task<bool> Login(string userName, SecureString password)
        {
            try
            {
                _apiLogContext?.Debug(
                    ApiEventId.ChaosLogin,
                    "User Logging in. UserName={UserName}",
                    userName);

                var cred = new NetworkCredential(userName, password);

                ServerResponseChaosLogin serverResponse = await _authentication.ChangeCredentials(cred);


                // Stored before the result is checked, so a failed login also leaves its result
                // code and JSON readable.
                ServerResponse = serverResponse;
                // A null response is treated as a successful login.
                if (serverResponse != null)
                {
                    if (serverResponse.ResultCode != ChaosLoginResultEnum.Success)
                        return false;
                }

                return true;
            }
            catch (NotLoggedInException e)
            {
                _apiLogContext?.Debug(ApiEventId.ChaosLogin, e, "There was an error logging in. UserName={UserName}", userName);
                return false;
            }
            catch (AuthenticationException authException)
            {
                _apiLogContext?.Debug(ApiEventId.ChaosLogin, authException, "There was an error logging in. UserName={UserName}", userName);
                return false;
            }
        }

        /// <summary>
        /// Like Login, but returns the server's result code, and Success for a null response as
        /// Login does. Both exception types map to UserInfoFalse.
        /// </summary>
        public async Task<ChaosLoginResultEnum> Login2(string userName, SecureString password)
        {
            try
            {
                _apiLogContext?.Debug(
                    ApiEventId.ChaosLogin,
                    "User Logging in. UserName={UserName}",
                    userName);

                var cred = new NetworkCredential(userName, password);

                ServerResponseChaosLogin serverResponse = await _authentication.ChangeCredentials(cred);

                // RenewCredentials and CreateApiClientContext read this after the call to tell
                // expired user info from other failures.
                ServerResponse = serverResponse;
                if (serverResponse != null)
                {
                    if (serverResponse.ResultCode != ChaosLoginResultEnum.Success)
                        return serverResponse.ResultCode;
                }

                return ChaosLoginResultEnum.Success;
            }
            catch (NotLoggedInException e)
            {
                _apiLogContext?.Debug(ApiEventId.ChaosLogin, e, "There was an error logging in. UserName={UserName}", userName);
                return ChaosLoginResultEnum.UserInfoFalse;
            }
            catch (AuthenticationException authException)
            {
                _apiLogContext?.Debug(ApiEventId.ChaosLogin, authException, "There was an error logging in. UserName={UserName}", userName);
                return ChaosLoginResultEnum.UserInfoFalse;
            }
        }

        /// <summary>
        /// The first request gives NoCredentialsDefined as the reason and every later one
        /// InvalidCredentials. Returns Success as soon as a login succeeds, or else the last result
        /// code. Example: wrong credentials give UserInfoFalse, the provider is asked again with
        /// InvalidCredentials, and if it then returns null the method returns UserInfoFalse. If the
        /// provider returns null at once, the result is also UserInfoFalse, from the initial value.
        /// </summary>
        private ChaosLoginResultEnum RenewCredentials()
        {
            ChaosLoginResultEnum resultCode = ChaosLoginResultEnum.UserInfoFalse;

            var fetchReason = CredentialsFetchReason.NoCredentialsDefined;
            Authentication.ICredentials credentials;
            // The loop only ends on a successful login or on null credentials from the provider,
            // so a provider that never gives up keeps it running.
            while ((credentials = _credentialProvider?.GetCredentials(fetchReason)) != null)
            {
                var credChangeTask = Task.Run(() => Login2(credentials.UserName, credentials.Password));
                // Blocks synchronously on the async login because this runs inside a Lazy factory,
                // which cannot await. The login runs on the thread pool, so its awaits never need
                // this thread, which the credentials dialog may have given a WinForms context.
                credChangeTask.WaitEx();
                // Login2 turns its two caught exception types into UserInfoFalse, so only other
                // exceptions reach this thread through the task.
                resultCode = credChangeTask.Result;

                if ((credChangeTask.Result == ChaosLoginResultEnum.Success))
                    return credChangeTask.Result;
                // Later requests tell the provider that the previous credentials were rejected.
                fetchReason = CredentialsFetchReason.InvalidCredentials;
            }

            return resultCode;
        }

        /// <summary>
        /// Sends an unauthenticated GET to the settings path under the service address and
        /// deserializes the body with the contract serializer. A null response throws
        /// AuthenticationException, and a non-success status throws ClientException with the status
        /// and reason. A JSON null body gives a null Uri, and a relative endpoint string makes the
        /// Uri constructor throw.
        /// </summary>
        private async Task<Uri> GetAuthEndpointAsync(string serviceAddress)
        {


            using (var log = _apiLogContext.ForMethod(nameof(GetAuthEndpointAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ChaosGetAuthEndpoint, "Retrieving authentication endpoint");

                    // Each lookup builds its own client and circuit breaker; none is shared with
                    // the other settings lookup or with the component service client.
                    var serviceClient = new ServiceClient(
                        GetSettingsEndpoint(serviceAddress),
                        new NoAuthentication(),
                        new HttpClientCircuitBreaker("ApiCircuitBreaker", HttpClientRetryPolicyChain.DefaultFactory(), new CounterCollection(), _maxRequestAttempts),
                        _apiLogContext);

                    var settingsServiceBaseUri = serviceClient.BaseUri.Combine(RequestConstants.SettingsApiPath);
                    var factory = new SettingsRequestFactory(settingsServiceBaseUri);
                    var request = factory.CreateGetAuthRequest();

                    var response = await serviceClient.SendAsync(request, CancellationToken.None);

                    if (response == null)
                        throw new AuthenticationException("Authentication settings could not be retrieved. The authentication settings service responded with null.");
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        var dto = ContractSerializer.Create().Deserialize<AuthenticationSettingsDto>(jsonReader);

                        return dto != null ? new Uri(dto.AuthenticationEndpoint, UriKind.Absolute) : null;
                    }
                }
                catch (Exception ex)
                {
                    // Logged here and rethrown; InternalInitAsync logs it again and wraps it or
                    // passes it on.
                    log.Error(ApiEventId.ChaosGetAuthEndpoint, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Follows the same request, status and deserialization steps as GetAuthEndpointAsync, but
        /// uses the service request. The DTO becomes the model through the assembler, and a JSON
        /// null body returns null.
        /// </summary>
        private async Task<ServiceSettings> GetServicesSettingsAsync(string serviceAddress)
        {
            using (var log = _apiLogContext.ForMethod(nameof(GetServicesSettingsAsync)))
            {
                try
                {
                    log.Debug(ApiEventId.ChaosGetServiceSettings, "Retrieving service settings");

                    var serviceClient = new ServiceClient(
                        GetSettingsEndpoint(serviceAddress),
                        new NoAuthentication(),
                        new HttpClientCircuitBreaker("ApiCircuitBreaker", HttpClientRetryPolicyChain.DefaultFactory(), new CounterCollection(), _maxRequestAttempts),
                        _apiLogContext);

                    var settingsServiceBaseUri = serviceClient.BaseUri.Combine(RequestConstants.SettingsApiPath);
                    var factory = new SettingsRequestFactory(settingsServiceBaseUri);
                    var request = factory.CreateGetServiceRequest();

                    var response = await serviceClient.SendAsync(request, CancellationToken.None);

                    if (response == null)
                        throw new AuthenticationException("Authentication settings could not be retrieved. The authentication settings service responded with null.");
                    if (!response.IsSuccessStatusCode)
                        throw new ClientException(response.StatusCode, response.ReasonPhrase);

                    using (var dtosStream = await response.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(dtosStream))
                    using (var jsonReader = new JsonTextReader(reader))
                    {
                        var dto = ContractSerializer.Create().Deserialize<ServiceSettingsDto>(jsonReader);

                        return dto != null ? ServiceSettingsAssembler.AsModel(dto) : null;

                
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ApiEventId.ChaosGetServiceSettings, ex, "{message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Ignores its argument and reads the settings stored during initialization, so it needs
        /// both the settings and their ComponentService to be non-null.
        /// </summary>
        private Uri GetComponentServiceEndpoint(string serviceAddress) => _serviceSettings.ComponentService.ServiceUrl;

        /// <summary>
        /// The service address itself is the settings endpoint; an address without a scheme fails
        /// here with UriFormatException.
        /// </summary>
        private Uri GetSettingsEndpoint(string serviceAddress) => new Uri(serviceAddress, UriKind.Absolute);

        /// <summary>
        /// Null before initialization. The first read runs CreateApiClientContext, and how a
        /// failure is handled depends on the Lazy mode chosen during initialization.
        /// </summary>
        internal ApiClientContext ApiClientContext => _apiClientContext?.Value;
        /// <summary>
        /// Component, Object and Common all share one context manager, so the first read of any of
        /// them builds it, together with the client context.
        /// </summary>
        public IComponentContext Component => _contextManager?.Value.ComponentContext;
        public IObjectContext Object => _contextManager?.Value.ObjectContext;
        public ICommonContext Common => _contextManager?.Value.CommonContext;

        /// <summary>
        /// Suppresses finalization, and the class declares no finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Logs and flushes the shared log, unsubscribes from unhandled exceptions and frees the
        /// initialization lock. It frees no HTTP resource, and repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls do nothing, including the unsubscribe and the semaphore
            // disposal.
            if (_disposed)
                return;

            if (disposing)
            {
                _apiLogContext.Information(4000, "Client disposed");
                // Flushes the static log shared with every other instance.
                _apiLog.Value.Flush();
                // Removes the handler added in the constructor, so the AppDomain event no longer
                // keeps this instance reachable.
                AppDomain.CurrentDomain.UnhandledException -= LogUnhandledEvents;
                _initializationLock.Dispose();
            }

            // Set even when disposing is false, although in that case nothing above has run.
            _disposed = true;
        }
    }
}
