/*
 * Describes a circuit breaker state: whether calls may run, which state it is, and its transition
 * value.
 */
namespace Bratenix.Common.CircuitBreakers
{
	public interface ICircuitBreakerState
	{
		#region properties

		bool AllowExecute { get; }
        CircuitBreakerState State { get; }
        CircuitBreakerStateTransition Transition { get; }

		#endregion
	}
}
