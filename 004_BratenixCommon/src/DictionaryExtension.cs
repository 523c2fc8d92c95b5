/*
 * Groups key/value pairs into a dictionary of lists, keeping every value of a repeated key in the
 * order met; null input gives null and an empty sequence an empty dictionary.
 */
using System.Collections.Generic;

namespace Bratenix.Common
{
	public static class DictionaryExtension
	{
		public static Dictionary<TKey, List<TValue>> AsDictionary<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> pairs)
		{
			if (pairs == null)
				return null;

			var dictionary = new Dictionary<TKey, List<TValue>>();
			foreach (var pair in pairs)
			{
				if (dictionary.ContainsKey(pair.Key))
					dictionary[pair.Key].Add(pair.Value);
				else
					dictionary.Add(pair.Key, new List<TValue> { pair.Value });
			}

			return dictionary;
		}
	}
}
