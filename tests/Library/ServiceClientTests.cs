/*
 * Covers the service client stack: the default retry policy chain's decisions, HttpServiceClient
 * and OAuth2Authentication against a local HttpListener, the circuit breaker's retry loop over a
 * scripted dispatcher, request URI and body building, and query parameter parsing and resolution.
 * TestServer and ScriptedDispatcher count the calls they answer, so tests can assert how many
 * attempts the breaker or the token cache made. NewBreaker builds each breaker from the default
 * retry chain, a fresh CounterCollection and the value 3, so retry counts asserted across tests
 * follow from that one setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Common.CircuitBreakers;
using Bratenix.Common.Counters;
using Bratenix.Common.Logging;
using Bratenix.Common.Logging.Dispatchers;
using Bratenix.Common.ServiceClient.Authentication;
using Bratenix.Common.ServiceClient.Authentication.OAuth2;
using Bratenix.Common.ServiceClient.CircuitBreakers;
using Bratenix.Common.ServiceClient.Clients;
using Bratenix.Common.ServiceClient.Logging;
using Bratenix.Common.ServiceClient.Query;
using Bratenix.Common.ServiceClient.Requests;
using Bratenix.Common.ServiceClient.RetryPolicies;
using Chaosfunc.Tests.Client;
using Xunit;

namespace Chaosfunc.Tests.Library
{
    public class ServiceClientTests
    {
        [Theory]
        [InlineData(401, 1, true, true, 0)]
        [InlineData(503, 1, true, false, 1000)]
        [InlineData(503, 10, false, false, 0)]
        [InlineData(404, 1, false, false, 0)]
        [InlineData(502, 1, true, false, 50)]
        [InlineData(502, 5, false, false, 0)]
        public void DefaultRetryChain_DecidesByStatusAndCallCount(int status, int calls, bool retry, bool refresh, int backoffMs)
        {
            // Each row pairs a status and call count with the expected decision. A 401 on the
            // first call retries with an authentication refresh. A 503 or 502 retries on an early
            // call with 1000 ms or 50 ms backoff, but stops at call 10 or 5. A 404 is not retried.
            var result = HttpClientRetryPolicyChain.DefaultFactory().Retry(new HttpResponseMessage((HttpStatusCode)status), calls);
            Assert.Equal(retry, result.Retry);
            Assert.Equal(refresh, result.RefreshAuthentication);
            Assert.Equal(TimeSpan.FromMilliseconds(backoffMs), result.Backoff);
        }

        [Fact]
        public void DefaultRetryChain_HonoursRetryAfterAndRetriesExceptionsUpToTheCap()
        {
            var chain = HttpClientRetryPolicyChain.DefaultFactory();
            var busy = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            busy.Headers.RetryAfter = new RetryConditionHeaderValue(TimeSpan.FromSeconds(3));

            // A Retry-After header replaces the default 1000 ms backoff for 503. A thrown
            // HttpRequestException still retries on call 4 but not on call 5.
            Assert.Equal(TimeSpan.FromSeconds(3), chain.Retry(busy, 1).Backoff);
            Assert.True(chain.Retry(new HttpRequestException(), 4).Retry);
            Assert.False(chain.Retry(new HttpRequestException(), 5).Retry);
        }

        [Fact]
        public async Task HttpServiceClient_RetriesThroughTheBreakerUntilTheServiceAnswers_AndGetReportsAnErrorStatus()
        {
            // The server answers 503 with Retry-After 0 and then 200. The client is therefore
            // expected to send twice and return the 200, whose body echoes the method and raw URL.
            using (var server = new TestServer(503, 200))
            using (var client = new HttpServiceClient(server.BaseUri, new NoAuthentication(), NewBreaker(), null))
            {
                var request = new ItemRequest(client.BaseUri, HttpMethod.Get, "7", null);
                // The take filter becomes the query string, which shows up in the echoed path.
                request.Parameters.Add(new PagingFilterTake(5));

                var response = await client.SendAsync(request);

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal("GET /api/items/7?take=5", await response.Content.ReadAsStringAsync());
                Assert.Equal(2, server.Requests);
            }

            using (var server = new TestServer(404))
            using (var client = new HttpServiceClient(server.BaseUri, new NoAuthentication(), NewBreaker(), null))
            {
                // GetAsync is expected to turn the 404 status into an HttpRequestException rather
                // than return a response.
                await Assert.ThrowsAsync<HttpRequestException>(() => client.GetAsync<object>(new Uri("items/8", UriKind.Relative)));
            }
        }

        [Theory]
        [InlineData(60, 2)]
        [InlineData(3600, 1)]
        public async Task OAuth2Authentication_KeepsATokenForItsLifetimeInSeconds(int expiresIn, int tokenRequests)
        {
            // A one-minute token is inside the two-minute margin, so the next call fetches a new one.
            using (var server = new TestServer(200) { Body = "{\"access_token\":\"a\",\"expires_in\":" + expiresIn + "}" })
            {
                var authentication = new OAuth2Authentication(new Uri(server.BaseUri, "token"), new NetworkCredential("anna", "anna123"), null);

                Assert.Equal("a", (await authentication.GetTokenAsync()).Parameter);
                Assert.Equal("a", (await authentication.GetTokenAsync()).Parameter);
                // The server counts token requests, so a count of one means the second
                // GetTokenAsync reused the cached token.
                Assert.Equal(tokenRequests, server.Requests);
            }
        }

        [Theory]
        [InlineData("503 200", "200")]
        [InlineData("401 200", "200")]
        [InlineData("0 200", "200")]
        [InlineData("404", "404")]
        [InlineData("502 502 502", "502")]
        [InlineData("0 0 0", "fel")]
        public async Task CircuitBreaker_RetriesByPolicyThenReturnsOrThrows(string outcomes, string expected)
        {
            var log = new ServiceClientLogContext(new Log(new DirectLogDispatcher(new NullLogger())), "test");
            // Each script runs through both the synchronous and asynchronous send paths, each time
            // with a fresh dispatcher and breaker, so both paths are held to the same results.
            foreach (var sync in new[] { false, true })
            {
                var dispatcher = new ScriptedDispatcher(outcomes);
                var breaker = NewBreaker();
                // The request is passed as a factory, letting the breaker create a fresh message
                // for each attempt.
                Func<HttpRequestMessage> request = () => new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/x");
                string result;
                try
                {
                    var response = sync ? breaker.Send(dispatcher, request, log) : await breaker.SendAsync(dispatcher, request, CancellationToken.None, log);
                    result = await response.Content.ReadAsStringAsync();
                }
                catch (CircuitBreakerException e)
                {
                    // When retries run out on network errors, the breaker wraps the
                    // HttpRequestException in a CircuitBreakerException. Any other inner exception
                    // becomes its full text, so the mismatch shows in the assert.
                    result = e.InnerException is HttpRequestException ? "fel" : e.ToString();
                }

                Assert.Equal(expected, result);
                // The dispatcher must be called exactly once per scripted outcome. For example,
                // "404" takes one call, while "0 0 0" takes three before the breaker gives up.
                Assert.Equal(outcomes.Split(' ').Length, dispatcher.Calls);
                // Only a script starting with 401 should make the breaker ask the authentication
                // for a token refresh, and only once.
                Assert.Equal(outcomes.StartsWith("401") ? 1 : 0, dispatcher.Refreshes);
            }
        }

        [Fact]
        public async Task CircuitBreaker_SendsNothingWhenCancelled()
        {
            var dispatcher = new ScriptedDispatcher("200");
            await Assert.ThrowsAsync<OperationCanceledException>(() =>
                NewBreaker().SendAsync(dispatcher, () => new HttpRequestMessage(), new CancellationToken(true), null));
            // An already cancelled token must stop the breaker before the first dispatch.
            Assert.Equal(0, dispatcher.Calls);
        }

        [Fact]
        public async Task Request_BuildsRouteQueryHeadersAndJsonBody()
        {
            var request = new ItemRequest(new Uri("http://h/api/"), HttpMethod.Post, "a b", "details", "{\"x\":1}", "v1", "sv");
            request.Parameters.Add(new QueryParameter("q", "å&b"));
            request.Parameters.Add(new QueryParameter("all", null));
            request.Headers.Add(new Header("X-Chaos", "1"));

            var message = request.AsHttpRequestMessage();

            // Values are UTF-8 percent-encoded, so "å" becomes %C3%A5 and "&" becomes %26, while a
            // null value leaves the bare key.
            Assert.Equal("q=%C3%A5%26b&all", request.QueryString);
            // The path joins the base URI, the resource "items", the id (its space encoded as
            // %20), the action and then the route segments, in that order.
            Assert.Equal("http://h/api/items/a%20b/details/v1/sv?q=%C3%A5%26b&all", message.RequestUri.AbsoluteUri);
            Assert.Equal("1", message.Headers.GetValues("X-Chaos").Single());
            Assert.Equal("application/json", message.Content.Headers.ContentType.MediaType);
            Assert.Equal("{\"x\":1}", await message.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("GET", "7", null, "items/7", false)]
        [InlineData("DELETE", "7", "act", "items/7/act", false)]
        [InlineData("PUT", null, "act", "items", true)]
        [InlineData("POST", "7", null, "items/7", true)]
        public void Request_AddsActionOnlyWithIdAndBodyOnlyForPostAndPut(string method, string id, string action, string path, bool hasBody)
        {
            // According to the rows, the action is appended only when an id is present. The "{}"
            // body becomes content only for POST and PUT, even though every row supplies it.
            var message = new ItemRequest(new Uri("http://h/api/"), new HttpMethod(method), id, action, "{}").AsHttpRequestMessage();
            Assert.Equal("http://h/api/" + path, message.RequestUri.AbsoluteUri);
            Assert.Equal(hasBody, message.Content != null);
        }

        [Theory]
        [InlineData("k", "k")]
        [InlineData("k=", "k")]
        [InlineData("a b=c&d", "a%20b=c%26d")]
        [InlineData("", null)]
        [InlineData("a=b=c", "fel")]
        public void QueryParameter_ParsesKeyOrKeyAndValue(string text, string expected)
        {
            string result;
            // Parse splits on '=': a lone key or a trailing '=' gives a key without a value, an
            // empty string gives null, and a second '=' is rejected with
            // InvalidParameterException.
            try { result = QueryParameter.Parse(text)?.ToString(); }
            catch (InvalidParameterException) { result = "fel"; }
            Assert.Equal(expected, result);
        }

        [Fact]
        public void QueryParameterCollection_ResolvesPagingFiltersThroughAChain()
        {
            var chain = new QueryParameterResolverChain();
            chain.AddResolver(new PagingFilterResolver());

            // The resolver chain turns known keys into typed paging filters. The unknown key is
            // dropped, so it is absent from both the string and the value lookup.
            var query = new QueryParameterCollection(Pairs("skip=20&take=10&okänd=x"), chain);

            Assert.Equal("skip=20&take=10", query.ToString());
            Assert.Null(query.GetParameterValue("okänd"));
            Assert.Equal(20, Assert.IsType<PagingFilterSkip>(chain.ResolveParameter("skip", "20")).Skip);
            Assert.Equal(10, Assert.IsType<PagingFilterTake>(chain.ResolveParameter("take", "10")).Take);
        }

        [Theory]
        [InlineData(true, "lan=AB&skip=1", "lan=AB&skip=1")]
        [InlineData(true, "skip=1", "MissingRequiredParameterException")]
        [InlineData(true, "", "MissingRequiredParameterException")]
        [InlineData(false, "lan=AB", "InvalidResolverException")]
        public void QueryParameterCollection_NeedsResolversAndTheirRequiredKeys(bool withResolvers, string query, string expected)
        {
            var chain = new QueryParameterResolverChain();
            chain.AddResolver(new LanResolver());
            chain.AddResolver(new PagingFilterResolver());
            // Without a resolver chain, Parse is expected to fail with InvalidResolverException.
            // With one, a query lacking LanResolver's required key gives
            // MissingRequiredParameterException, even when the query is empty.
            var collection = withResolvers ? new QueryParameterCollection(chain) : new QueryParameterCollection();

            string result;
            try { collection.Parse(Pairs(query)); result = collection.ToString(); }
            catch (Exception e) { result = e.GetType().Name; }
            Assert.Equal(expected, result);
        }

        /// <summary>
        /// Splits on '&amp;' and drops empty parts, so an empty query yields no pairs; each
        /// remaining part is expected to contain '='.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> Pairs(string query) =>
            query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')).Select(p => new KeyValuePair<string, string>(p[0], p[1]));

        private static HttpClientCircuitBreaker NewBreaker() =>
            new HttpClientCircuitBreaker("test", HttpClientRetryPolicyChain.DefaultFactory(), new CounterCollection(), 3);

        private class ItemRequest : Request
        {
            private readonly string _body;

            /// <summary>
            /// Targets the items resource; extra route strings follow the id and action in the
            /// path.
            /// </summary>
            public ItemRequest(Uri baseUri, HttpMethod method, string id, string action, string body = null, params string[] route)
                : base(baseUri, "items", id, action, method, route)
            {
                _body = body;
            }

            public override string Content => _body;
            /// <summary>
            /// A null body means the request carries no content.
            /// </summary>
            public override bool HasContent => _body != null;
        }

        private class LanResolver : IQueryParameterResolver
        {
            public string[] Keys => new[] { "lan" };
            /// <summary>
            /// Listing lan as required makes the collection reject any parse that lacks it.
            /// </summary>
            public string[] RequiredKeys => new[] { "lan" };
            public IQueryParameter ResolveParameter(string key, string value) => new QueryParameter(key, value);
        }

        /// <summary>
        /// Answers each call with the next scripted status ("0" throws as a network error); 503
        /// carries Retry-After 0. Counts the token refreshes the breaker asks for.
        /// </summary>
        private class ScriptedDispatcher : IRequestDispatcher, IAuthentication
        {
            private readonly string[] _outcomes;
            /// <summary>
            /// Calls also indexes the next scripted outcome, so each script must cover every
            /// attempt the breaker makes.
            /// </summary>
            public int Calls, Refreshes;

            public ScriptedDispatcher(string outcomes) { _outcomes = outcomes.Split(' '); }

            /// <summary>
            /// The dispatcher serves as its own authentication, so the breaker's refresh requests
            /// land in Refreshes.
            /// </summary>
            public IAuthentication Authentication => this;

            public HttpResponseMessage Send(HttpRequestMessage request)
            {
                var outcome = _outcomes[Calls++];
                if (outcome == "0") throw new HttpRequestException("nere");
                var response = new HttpResponseMessage((HttpStatusCode)int.Parse(outcome)) { Content = new StringContent(outcome) };
                // A zero Retry-After keeps the 503 retry from waiting out the default backoff.
                if (outcome == "503") response.Headers.RetryAfter = new RetryConditionHeaderValue(TimeSpan.Zero);
                return response;
            }

            public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken = default) => Task.FromResult(Send(request));

            public Task<AuthenticationHeaderValue> GetTokenAsync() => Task.FromResult<AuthenticationHeaderValue>(null);

            public Task<AuthenticationHeaderValue> RefreshTokenAsync()
            {
                Refreshes++;
                return Task.FromResult<AuthenticationHeaderValue>(null);
            }
        }

        /// <summary>
        /// HttpListener on a free loopback port; answers with the given statuses in turn (the last
        /// repeats), 503 with Retry-After 0, and Body, or else method and path, as the body.
        /// </summary>
        private class TestServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly int[] _statuses;
            public int Requests;
            public string Body;

            public TestServer(params int[] statuses)
            {
                _statuses = statuses;
                // The port comes from ChaosServiceFixture.FreePort. The prefix ends in a slash, as
                // HttpListener prefixes must.
                BaseUri = new Uri($"http://127.0.0.1:{ChaosServiceFixture.FreePort()}/api/");
                _listener.Prefixes.Add(BaseUri.AbsoluteUri);
                _listener.Start();
                // The serve loop runs on the thread pool for as long as the listener is open.
                Task.Run(Serve);
            }

            public Uri BaseUri { get; }

            private async Task Serve()
            {
                while (true)
                {
                    HttpListenerContext context;
                    // Closing the listener in Dispose makes GetContextAsync throw, which ends the
                    // loop.
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    // Interlocked.Increment counts requests from one, and the index is clamped to
                    // the last status. With statuses 503 and 200, the first request gets 503 and
                    // every later one gets 200.
                    var status = _statuses[Math.Min(Interlocked.Increment(ref Requests), _statuses.Length) - 1];
                    context.Response.StatusCode = status;
                    if (status == 503) context.Response.AddHeader("Retry-After", "0");
                    // Echoing the method and raw URL lets tests check the exact request that
                    // arrived.
                    var body = Encoding.UTF8.GetBytes(Body ?? context.Request.HttpMethod + " " + context.Request.RawUrl);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }

            public void Dispose() => _listener.Close();
        }
    }
}
