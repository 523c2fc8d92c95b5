/*
 * Names the three states a circuit breaker can be in, stored as a byte.
 */
namespace Bratenix.Common.CircuitBreakers
{
    public enum CircuitBreakerState : byte
    {
        Closed,
        Open,
        HalfOpen
    }
}
