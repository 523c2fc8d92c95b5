/*
 * Exposes a circuit breaker's current state together with the counters that record its calls.
 */
namespace Bratenix.Common.CircuitBreakers
{
    public interface ICircuitBreaker
    {
        #region properties

        ICircuitBreakerCounters Counters { get; }
        CircuitBreakerState State { get; }

        #endregion
    }
}
