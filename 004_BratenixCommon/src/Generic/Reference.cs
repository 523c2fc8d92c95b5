/*
 * Pairs a fixed id with a reference-type value that UpdateReference can later replace.
 */
namespace Bratenix.Common.Generic
{
	public class Reference<TId, TRef> : IReference<TId, TRef>
		where TRef : class
	{
		public Reference(TId id, TRef value)
		{
			Id = id;
			Value = value;
		}

		public TId Id { get; }

		public TRef Value { get; private set; }

		public void UpdateReference(TRef value)
		{
			Value = value;
		}
	}
}
