/*
 * Pairs a read-only identifier with a referenced class instance that UpdateReference can replace;
 * TId is covariant.
 */
namespace Bratenix.Common.Generic
{
    public interface IReference<out TId, TRef>
        where TRef : class
    {
        #region properties

        TId Id { get; }

        TRef Value { get; }

        #endregion

        #region methods

        void UpdateReference(TRef value);

        #endregion
    }
}
