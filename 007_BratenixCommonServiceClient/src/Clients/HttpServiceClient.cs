using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Common.CircuitBreakers;
using Bratenix.Common.Logging;
using Bratenix.Common.ServiceClient.Authentication;
using Bratenix.Common.ServiceClient.CircuitBreakers;
using Bratenix.Common.ServiceClient.Logging;
using Bratenix.Common.ServiceClient.Requests;
using Bratenix.Common.Serialization.Json;

namespace Bratenix.Common.ServiceClient.Clients
{
    /// <summary>
    /// Client to handle all HTTP tasks
    /// </summary>
    public class HttpServiceClient : HttpClientHandler, IHttpServiceClient, IRequestDispatcher
    {
        /// <summary>
        /// _log is readonly logging type
        /// </summary>
        private readonly ServiceClientLogContext _log;

        /// <summary>
        /// httpclient gets the circuitbreaker
        /// </summary>
        protected readonly HttpClientCircuitBreaker CircuitBreaker;

        /// <summary>
        /// Constructor to take a base Url, authentication and a circuitbreaker, and a logging context
        /// </summary>
        /// <param name="baseUri"></param>
        /// <param name="authentication"></param>
        /// <param name="circuitBreaker"></param>
        /// <param name="logContext"></param>
        public HttpServiceClient(Uri baseUri, IAuthentication authentication, HttpClientCircuitBreaker circuitBreaker, ILogContext logContext)
        {
            // The log context is optional; when it is null every log call below is skipped through
            // the null-conditional operators.
            if (logContext != null) _log = new ServiceClientLogContext(logContext.Log, logContext.Source);
            // A null baseUri throws NullReferenceException here rather than ArgumentNullException,
            // because it is dereferenced before any check.
            if (baseUri.IsAbsoluteUri == false)
            {
                throw new ArgumentException("Uri must be absolute", nameof(baseUri));
            }

            if (authentication == null)
            {
                throw new ArgumentNullException(nameof(authentication));
            }

            if (circuitBreaker == null)
            {
                throw new ArgumentNullException(nameof(circuitBreaker));
            }

            BaseUri = new Uri(baseUri.OriginalString.EndsWith("/") ? baseUri.OriginalString : $"{baseUri.OriginalString}/");
            Authentication = authentication;
            CircuitBreaker = circuitBreaker;
        }

        /// <summary>
        /// Authentication user
        /// </summary>
        public IAuthentication Authentication { get; private set; }

        /// <summary>
        /// Adhoc delete from url
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public Task<HttpResponseMessage> DeleteAsync(Uri uri)
        {
            // Absolute URIs bypass BaseUri entirely, so callers can reach any host; relative ones
            // are resolved against BaseUri.
            var requestUri = uri.IsAbsoluteUri ? uri : new Uri(BaseUri, uri);
            // The factory builds a fresh message on every attempt, because an HttpRequestMessage
            // cannot be sent twice.
            return CircuitBreaker.SendAsync(this, () => new HttpRequestMessage(HttpMethod.Delete, requestUri), CancellationToken.None, _log);
        }

        /// <summary>
        /// Get an object from a Url
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri"></param>
        /// <returns></returns>
        public async Task<T> GetAsync<T>(Uri uri) where T : class
        {
            var requestUri = uri.IsAbsoluteUri ? uri : new Uri(BaseUri, uri);
            var response = await CircuitBreaker.SendAsync(this, () => new HttpRequestMessage(HttpMethod.Get, requestUri), CancellationToken.None, _log);
            // A non-success response returned after retries are exhausted throws
            // HttpRequestException instead of being read as T.
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsAsync<T>();
        }

        /// <summary>
        /// Check for existance of an object 
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public Task<HttpResponseMessage> HeadAsync(Uri uri)
        {
            var requestUri = uri.IsAbsoluteUri ? uri : new Uri(BaseUri, uri);
            return CircuitBreaker.SendAsync(this, () => new HttpRequestMessage(HttpMethod.Head, requestUri), CancellationToken.None, _log);
        }

        /// <summary>
        /// POST to a Url a Json Object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> PostAsync<T>(Uri uri, T obj) where T : class
        {
            var requestUri = uri.IsAbsoluteUri ? uri : new Uri(BaseUri, uri);
            // Serialization runs inside the factory, so the object is serialized again on each
            // retry and changes made to it between attempts are sent.
            Func<HttpRequestMessage> requestFunc = () => new HttpRequestMessage(HttpMethod.Post, requestUri)
            {
                Content = new StringContent(obj.SerializeObject(), NJson.DefaultEncoding, "application/json")
            };
            return await CircuitBreaker.SendAsync(this, requestFunc, CancellationToken.None, _log);
        }

        /// <summary>
        /// PUT Json to a Url
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="uri"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> PutAsync<T>(Uri uri, T obj) where T : class
        {
            var requestUri = uri.IsAbsoluteUri ? uri : new Uri(BaseUri, uri);
            Func<HttpRequestMessage> requestFunc = () => new HttpRequestMessage(HttpMethod.Put, requestUri)
            {
                Content = new StringContent(obj.SerializeObject(), NJson.DefaultEncoding, "application/json")
            };
            return await CircuitBreaker.SendAsync(this, requestFunc, CancellationToken.None, _log);
        }

        /// <summary>
        /// Asynchroniously send a IRequest
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(IRequest request, CancellationToken cancellationToken = default)
        {
            Func<HttpRequestMessage> requestFunc = () =>
            {
                // Authorization is set on the message here and again in the low-level SendAsync
                // when the token is not null, so the later value wins.
                var r = request.AsHttpRequestMessage();

                // This blocks on the token task and can deadlock when called on a thread with a
                // single-threaded synchronization context.
                var token = Authentication?.GetTokenAsync().Result;
                if (token != null)
                {
                    r.Headers.Authorization = token;
                }

                return r;
            };

            return await CircuitBreaker.SendAsync(this, requestFunc, cancellationToken, _log);
        }

        /// <summary>
        /// Send a IRequest
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public HttpResponseMessage Send(IRequest request)
        {
            Func<HttpRequestMessage> requestFunc = () =>
            {
                var r = request.AsHttpRequestMessage();
                var token = Authentication?.GetTokenAsync().Result;
                if (token != null)
                {
                    r.Headers.Authorization = token;
                }

                return r;
            };
            
            return CircuitBreaker.Send(this, requestFunc, _log);
        } 
        /// <summary>
        /// Asynchroniously send a request
        /// </summary>
        /// <param name="requestFunc"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(Func<HttpRequestMessage> requestFunc, CancellationToken cancellationToken = default)
        {
            return await CircuitBreaker.SendAsync(this, requestFunc, cancellationToken, _log);
        }

        /// <summary>
        /// Send a request
        /// </summary>
        /// <param name="requestFunc"></param>
        /// <returns></returns>
        public HttpResponseMessage Send(Func<HttpRequestMessage> requestFunc)
        {
            return CircuitBreaker.Send(this, requestFunc, _log);
        }

        /// <summary>
        /// Base Url
        /// </summary>
        public Uri BaseUri { get; set; }

        /// <summary>
        /// Internal asycn send and auth
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken = default)
        {
            // Authenticate
            AuthenticationHeaderValue token = null;
            // This is the dispatcher entry the circuit breaker calls for every attempt, so each
            // attempt asks for a token before sending.
            if (Authentication != null) token = await Authentication.GetTokenAsync();
            if (token != null)
            {
                request.Headers.Authorization = token;
            }

            // Send request...
            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Internal non-async send
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public HttpResponseMessage Send(HttpRequestMessage request)
        {
            // Authenticate
            AuthenticationHeaderValue token = null;
            // Blocking on the async token and the send makes this a synchronous path, with the
            // same deadlock risk under a single-threaded synchronization context.
            if (Authentication != null) token = Authentication.GetTokenAsync().Result;
            if (token != null)
            {
                request.Headers.Authorization = token;
            }

            // Send request...
            var task = base.SendAsync(request, CancellationToken.None);
            // Wait wraps send failures in AggregateException, which the circuit breaker catches as
            // a generic exception.
            task.Wait();
            return task.Result;
        }
    }

    internal class HttpServiceClientException : Exception
    {
        public HttpServiceClientException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

}
