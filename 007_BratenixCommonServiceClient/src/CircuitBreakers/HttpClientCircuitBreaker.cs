/*
 * Sends an HTTP request through a retry loop while keeping circuit-breaker counters up to date.
 * Each attempt builds a new request from requestFunc and sends it through the dispatcher. A
 * success status is returned at once. Any other outcome is counted as a failure, and the retry
 * policy decides whether to try again, how long to back off and whether to refresh authentication.
 * The closed, open and half-open state graph is built lazily for each instance and handed to the
 * base CircuitBreaker, which owns State, Counters and Trip. Send repeats SendAsync step for step
 * but blocks the thread while it waits.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Common.CircuitBreakers;
using Bratenix.Common.Counters;
using Bratenix.Common.ServiceClient.Clients;
using Bratenix.Common.ServiceClient.Logging;
using Bratenix.Common.ServiceClient.RetryPolicies;

namespace Bratenix.Common.ServiceClient.CircuitBreakers
{
    /// <summary>
    /// Class to handle circuit breakeing of a http client.  If a http client
    /// throws several errors consecutivly, then it will try again after a timeout period
    /// </summary>
    public class HttpClientCircuitBreaker : CircuitBreaker
    {
        /// <summary>
        /// May be null, in which case every failure trips the breaker and the loop retries at once,
        /// with no backoff, until _maxAttempts is used up.
        /// </summary>
        readonly IRetryPolicy _retryPolicyChain;
        /// <summary>
        /// Upper bound of the 1-based attempt loop; if it is zero or negative, no request is sent
        /// and null is returned.
        /// </summary>
        readonly int _maxAttempts;

        /// <summary>
        /// Lazy builds the state graph on the first call to DefaultCircuitBreakerState, and later
        /// calls reuse the same closed-state object.
        /// </summary>
        readonly Lazy<ICircuitBreakerState> _defaultCircuitBreakerState = new Lazy<ICircuitBreakerState>(CreateBreakerStates);

        /// <summary>
        /// Create a circuit breaker.  Needs a name, counters for intern use, the number of allowed attempts, and a retry policity
        /// </summary>
        /// <param name="name"></param>
        /// <param name="retryPolicyChain"></param>
        /// <param name="counters"></param>
        /// <param name="maxAttempts"></param>
        public HttpClientCircuitBreaker(string name, IRetryPolicy retryPolicyChain, CounterCollection counters, int maxAttempts) : base(CircuitBreakerCounters.Create(name, counters))
        {
            _maxAttempts = maxAttempts;
            _retryPolicyChain = retryPolicyChain;
        }


        #region Define States

        /// <summary>
        /// Links the three states through their Transition objects: openState is the second
        /// argument for each of them, the third argument is halfOpenState only for the open state,
        /// and all three share the final argument 5.
        /// </summary>
        private static ICircuitBreakerState CreateBreakerStates()
        {
            var openState = new OpenState();
            var closedState = new ClosedState();
            var halfOpenState = new HalfOpenState();

            openState.Transition = new CircuitBreakerStateTransition(openState, openState, halfOpenState, 5);
            closedState.Transition = new CircuitBreakerStateTransition(closedState, openState, closedState, 5);
            halfOpenState.Transition = new CircuitBreakerStateTransition(halfOpenState, openState, closedState, 5);

            // The closed state is the entry point, so a new breaker starts with AllowExecute true.
            return closedState;
        }

        /// <summary>
        /// Provide the set of states for this breaker
        /// </summary>
        /// <returns></returns>
        protected override ICircuitBreakerState DefaultCircuitBreakerState()
        {
            return _defaultCircuitBreakerState.Value;
        }

        private class ClosedState : ICircuitBreakerState
        {
            public bool AllowExecute => true;
            public CircuitBreakerState State => CircuitBreakerState.Closed;

            public CircuitBreakerStateTransition Transition { get; set; }
        }

        /// <summary>
        /// The only state whose AllowExecute is false.
        /// </summary>
        private class OpenState : ICircuitBreakerState
        {
            public bool AllowExecute => false;
            public CircuitBreakerState State => CircuitBreakerState.Open;

            public CircuitBreakerStateTransition Transition { get; set; }
        }

        private class HalfOpenState : ICircuitBreakerState
        {
            public bool AllowExecute => true;
            public CircuitBreakerState State => CircuitBreakerState.HalfOpen;

            public CircuitBreakerStateTransition Transition { get; set; }
        }
        #endregion

        #region CircuitBreakerCounters

        /// <summary>
        /// Counters are keyed as "CirquitBreaker/{name}/...", so the breaker name separates them;
        /// the four rate counters use a one-minute window.
        /// </summary>
        private class CircuitBreakerCounters : ICircuitBreakerCounters
        {
            public static CircuitBreakerCounters Create(string name, CounterCollection counters)
            {
                return new CircuitBreakerCounters
                    {
                        State = counters.Get<ValueCounter>($"CirquitBreaker/{name}/State"),
                        CallsAttempted = counters.Get<RateCounter>($"CirquitBreaker/{name}/Attempted", TimeSpan.FromMinutes(1)),
                        CallsBlocked = counters.Get<RateCounter>($"CirquitBreaker/{name}/Blocked", TimeSpan.FromMinutes(1)),
                        CallsFailed = counters.Get<RateCounter>($"CirquitBreaker/{name}/Failed", TimeSpan.FromMinutes(1)),
                        CallsSucceded = counters.Get<RateCounter>($"CirquitBreaker/{name}/Succeded", TimeSpan.FromMinutes(1)),
                    };
            }

            public ICounter State { get; private set; }
            public ICounter CallsAttempted { get; private set; }
            public ICounter CallsBlocked { get; private set; }
            public ICounter CallsFailed { get; private set; }
            public ICounter CallsSucceded { get; private set; }
        }

        #endregion

        #region Try Task..

        /// <summary>
        /// Async helper to call the client
        /// </summary>
        /// <param name="dispatcher"></param>
        /// <param name="requestFunc"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="logContext"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> SendAsync(IRequestDispatcher dispatcher, Func<HttpRequestMessage> requestFunc, CancellationToken cancellationToken, ServiceClientLogContext logContext)
        {
            // Configure log to use this class as logging source
            var log = logContext?.ForSource(typeof(HttpClientCircuitBreaker));

            // Declared outside the loop so that the outcome of the last attempt is still available
            // after the loop ends.
            HttpResponseMessage response = null;
            Exception error = null;
            for (int attempt = 1; attempt <= _maxAttempts; attempt++)
            {
                // Cleared so that an exception from an earlier attempt is not treated as this
                // attempt's failure.
                error = null;
                // A new message is built for every attempt because HttpClient refuses to send the
                // same HttpRequestMessage twice.
                var request = requestFunc();

                try
                {
                    // Checked before each attempt; the cancellation is logged and then rethrown to
                    // the caller.
                    cancellationToken.ThrowIfCancellationRequested();
                }
                catch (OperationCanceledException)
                {
                    log?.Verbose(ClientEventId.RequestCanceled, "The request was cancelled");
                    throw;
                }

                Counters.CallsAttempted.Increment();

                // A disallowing state only counts the call as blocked; the request is still sent
                // below.
                if (State.AllowExecute == false)
                {
                    Counters.CallsBlocked.Increment();
                }

                using (var requestLog = log?.ForRequest(request))
                {
                    try
                    {
                        // HttpServiceClient's dispatcher overload sets Authorization from the
                        // current token before it sends.
                        response = await dispatcher.SendAsync(request, cancellationToken);
                        requestLog?.LogResponse(response); // response != null -> BadRequest, Server error, etc.
                    }
                    catch (Exception prevEx)
                    {
                        // Every exception is stored rather than rethrown, including cancellation
                        // that happens during the send, so the retry policy judges it.
                        requestLog?.Error(ClientEventId.ErrorSendingRequest, prevEx); // Network error when sending request (dns, no connection, timeout)
                        error = prevEx;
                    }

                    // Returned without being disposed, so the caller owns the response.
                    if (error == null && response != null && response.IsSuccessStatusCode)
                    {
                        Counters.CallsSucceded.Increment();
                        return response;
                    }
                }

                Counters.CallsFailed.Increment();

                if (_retryPolicyChain != null)
                {
                    RetryPolicyResult retry = default;

                    if (error != null)
                    {
                        // If the policy refuses a retry after an exception, the breaker trips and
                        // the exception is thrown wrapped in a CircuitBreakerException.
                        retry = _retryPolicyChain.Retry(error, attempt);
                        if (retry.Retry == false)
                        {
                            Trip();
                            throw new CircuitBreakerException(error);
                        }
                    }
                    else if (response != null)
                    {
                        // Breaking here skips the dispose below, so the non-success response is
                        // returned to the caller.
                        retry = _retryPolicyChain.Retry(response, attempt);
                        if (retry.Retry == false)
                        {
                            Trip();
                            break;
                        }
                    }

                    Task<System.Net.Http.Headers.AuthenticationHeaderValue> auth = null;
                    // The refresh is started before the backoff so that fetching the token
                    // overlaps with the delay; it is skipped when cancellation has been requested
                    // or Authentication is null.
                    if (retry.RefreshAuthentication && !cancellationToken.IsCancellationRequested) auth = dispatcher.Authentication?.RefreshTokenAsync();

                    if (retry.Backoff > TimeSpan.Zero)
                    {
                        // Retry backoff
                        Trip(retry.Backoff);
                        // Cancellation during the delay throws TaskCanceledException out of the
                        // method, because this call is not inside the try block.
                        await Task.Delay(retry.Backoff, cancellationToken);
                    }
                    
                    if (auth != null)
                    {
                        // Refress authentication
                        request.Headers.Authorization = await auth;
                    }
                }
                else
                {
                    // Without a policy, every failure trips the breaker and the next attempt
                    // follows immediately.
                    Trip();
                }

                // Only failures that will be retried are disposed; with 3 attempts, a failed
                // response from attempt 3 is kept and returned.
                if (response != null && attempt < _maxAttempts) response.Dispose();
            }

            // Attempts ran out: if the last attempt threw, its exception is wrapped; otherwise the
            // last response is returned even if it is not a success, so with two 503 responses the
            // second one is returned.
            if (error != null) throw new CircuitBreakerException("No more retries allowed", error);
            return response;
        }

        /// <summary>
        /// Synchronous helper to call the client
        /// </summary>
        /// <param name="dispatcher"></param>
        /// <param name="requestFunc"></param>
        /// <param name="logContext"></param>
        /// <returns></returns>
        public HttpResponseMessage Send(IRequestDispatcher dispatcher, Func<HttpRequestMessage> requestFunc, ServiceClientLogContext logContext)
        {
            // Configure log to use this class as logging source
            var log = logContext?.ForSource(typeof(HttpClientCircuitBreaker));

            // Follows SendAsync, but there is no cancellation token or cancellation check, and the
            // thread blocks during the backoff and the token refresh.
            HttpResponseMessage response = null;
            Exception error = null;
            for (int attempt = 1; attempt <= _maxAttempts; attempt++)
            {
                error = null;
                var request = requestFunc();

                Counters.CallsAttempted.Increment();

                if (State.AllowExecute == false)
                {
                    Counters.CallsBlocked.Increment();
                }

                using (var requestLog = log?.ForRequest(request))
                {
                    try
                    {
                        response = dispatcher.Send(request);
                        requestLog?.LogResponse(response); // response != null -> BadRequest, Server error, etc.
                    }
                    catch (Exception prevEx)
                    {
                        requestLog?.Error(ClientEventId.ErrorSendingRequest, prevEx); // Network error when sending request (dns, no connection, timeout)
                        error = prevEx;
                    }

                    if (error == null && response != null && response.IsSuccessStatusCode)
                    {
                        Counters.CallsSucceded.Increment();
                        return response;
                    }
                }

                Counters.CallsFailed.Increment();

                if (_retryPolicyChain != null)
                {
                    RetryPolicyResult retry = default;

                    if (error != null)
                    {
                        retry = _retryPolicyChain.Retry(error, attempt);
                        if (retry.Retry == false)
                        {
                            Trip();
                            throw new CircuitBreakerException(error);
                        }
                    }
                    else if (response != null)
                    {
                        retry = _retryPolicyChain.Retry(response, attempt);
                        if (retry.Retry == false)
                        {
                            Trip();
                            break;
                        }
                    }

                    Task<System.Net.Http.Headers.AuthenticationHeaderValue> auth = null;
                    // Unlike SendAsync, the refresh is started whatever the cancellation state.
                    if (retry.RefreshAuthentication)
                    {
                        auth = dispatcher.Authentication?.RefreshTokenAsync();
                    }

                    if (retry.Backoff > TimeSpan.Zero)
                    {
                        // Retry backoff
                        Trip(retry.Backoff);
                        // Blocks the calling thread for the whole backoff.
                        System.Threading.Thread.Sleep(retry.Backoff);
                    }

                    if (auth != null)
                    {
                        // Refress authentication
                        auth.Wait();
                        // Wait wraps any failure of RefreshTokenAsync in an AggregateException.
                        request.Headers.Authorization = auth.Result;
                    }
                }
                else
                {
                    Trip();
                }

                if (response != null && attempt < _maxAttempts) response.Dispose();
            }

            if (error != null) throw new CircuitBreakerException("No more retries allowed", error);
            return response;
        }
        #endregion

    }
}
