/*
 * Implements a circuit breaker whose current state object carries a transition that picks the next
 * state. Trip records a failure through that transition and starts a reset timer; when the timer
 * fires while the breaker is Open, the transition's success state is taken. Reset stops the timer
 * and returns to the subclass's default state. Each ChangeState bumps the shared state counter.
 * CircuitBreakerStateTransition counts failures and yields its fail state only once the count
 * passes its threshold.
 */
using System;
using System.Threading;
using System.Timers;

namespace Bratenix.Common.CircuitBreakers
{
    public abstract class CircuitBreaker : ICircuitBreaker, IDisposable
    {
        protected CircuitBreaker(ICircuitBreakerCounters counters)
            : this(counters, TimeSpan.FromMinutes(1))
        {
        }

        protected CircuitBreaker(ICircuitBreakerCounters counters, TimeSpan defaultResetTimeout)
        {
            _defaultTimeout = defaultResetTimeout;
            // The timer is created stopped; Trip sets its interval and starts it.
            _resetTimer = new System.Timers.Timer(defaultResetTimeout.TotalMilliseconds);
            _resetTimer.Elapsed += new ElapsedEventHandler(ResetTimerElapsed);
            this.Counters = counters;
        }

        public ICircuitBreakerCounters Counters { get; private set; }

        #region ICircuitBreaker Members
        CircuitBreakerState ICircuitBreaker.State
        {
            get { return State.State; }
        }
        #endregion

        private readonly TimeSpan _defaultTimeout;
        private readonly System.Timers.Timer _resetTimer;

        #region State
        private ICircuitBreakerState _state;

        protected void ChangeState(ICircuitBreakerState state)
        {
            State = state;
            Counters.State.Increment();
        }

        protected abstract ICircuitBreakerState DefaultCircuitBreakerState();

        /// <summary>
        /// Unlike ChangeState, this does not increment the state counter.
        /// </summary>
        protected void Reset()
        {
            _resetTimer.Stop();
            State = DefaultCircuitBreakerState();
        }

        private void ResetTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            // Stopping first makes the timer fire once per trip; if the breaker has left Open
            // meanwhile, nothing changes.
            lock (_resetTimer) _resetTimer.Stop();
            if (State.State != CircuitBreakerState.Open) return;
            ChangeState(State.Transition.Success());
        }

        public ICircuitBreakerState State
        {
            get
            {
                // Created lazily from the subclass's default on first read.
                if (_state == null) Interlocked.Exchange(ref _state, DefaultCircuitBreakerState());
                return _state;
            }
            private set { Interlocked.Exchange(ref _state, value); }
        }
        #endregion

        protected void Trip()
        {
            Trip(_defaultTimeout);
        }

        protected void Trip(TimeSpan resetTimeout)
        {
            // Already open: neither the failure count nor the timer is touched.
            if (State.State == CircuitBreakerState.Open) return;
            // ChangeState, and so the state counter, runs on every failure, even one that keeps
            // the current state because the threshold is not yet passed; the timer then still
            // starts, and if the breaker is not Open when it fires, the handler leaves it alone.
            ChangeState(State.Transition.Fail());
            // Each trip may use its own timeout; the interval stays set for later trips.
            // Locked against the Elapsed handler's Stop, which disposes the inner timer that
            // Interval and Start would change.
            lock (_resetTimer)
            {
                _resetTimer.Interval = resetTimeout.TotalMilliseconds;
                _resetTimer.Start();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                _resetTimer.Dispose();
            }
        }
    }

    public class CircuitBreakerException : Exception
    {
        public CircuitBreakerException()
        {
        }

        public CircuitBreakerException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CircuitBreakerException(Exception innerException)
            : this(String.Empty, innerException)
        {
        }
    }

    public class CircuitBreakerStateTransition
    {
        public CircuitBreakerStateTransition(ICircuitBreakerState state, ICircuitBreakerState failState, ICircuitBreakerState successState, int threshold)
        {
            _threshold = threshold;
            _state = state;
            FailState = failState;
            SuccessState = successState;
        }

        private ICircuitBreakerState FailState { get; set; }
        private ICircuitBreakerState SuccessState { get; set; }

        protected void ResetFailCount()
        {
            Interlocked.Exchange(ref _failCount, 0);
        }

        protected void IncrementFailCount()
        {
            Interlocked.Increment(ref _failCount);
        }

        private int _failCount;
        private readonly ICircuitBreakerState _state;
        private readonly int _threshold;

        public ICircuitBreakerState Fail()
        {
            IncrementFailCount();
            // Example: with threshold 2, the first and second failures return the current state
            // and the third returns the fail state; a threshold of 0 fails on the first call.
            if (_failCount <= _threshold) return _state;

            return FailState;
        }

        public ICircuitBreakerState Success()
        {
            ResetFailCount();
            return SuccessState;
        }
    }
}
