/*
 * Groups the counters a circuit breaker publishes: one for its state, and ones tracking attempted,
 * blocked, failed and successful calls.
 */
using Bratenix.Common.Counters;

namespace Bratenix.Common.CircuitBreakers
{
    public interface ICircuitBreakerCounters
    {
        #region properties

        ICounter State { get; }

        ICounter CallsAttempted { get; }
        ICounter CallsBlocked { get; }

        ICounter CallsFailed { get; }
        ICounter CallsSucceded { get; }

        #endregion
    }
}
