/*
 * Defines a named counter with a unit and a long value that can be set, incremented or decremented
 * by one or by an amount, each change returning a long.
 */
namespace Bratenix.Common.Counters
{
    public interface ICounter
    {
        #region properties

        string Name { get; }
        string Unit { get; }

        long Value { get; }

        #endregion

        #region methods

        long Set(long value);

        long Increment();
        long IncrementBy(long value);

        long Decrement();
        long DecrementBy(long value);

        #endregion
    }
}
