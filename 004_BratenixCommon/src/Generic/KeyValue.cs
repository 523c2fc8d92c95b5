/*
 * A key fixed at construction paired with a replaceable value, printed as "key=value".
 */
namespace Bratenix.Common.Generic
{
	public class KeyValue<TKey, TValue>
	{
		public KeyValue(TKey key, TValue value)
		{
			this.Key = key;
			this.Value = value;
		}

		public TKey Key { get; private set; }
		public TValue Value { get; set; }

		public override string ToString()
		{
			return string.Format("{0}={1}", Key, Value);
		}
	}
}
