/*
 * Names a query key and whether it is required; resolvers expose these through Keys and
 * RequiredKeys.
 */
namespace Bratenix.Common.ServiceClient.Query
{
    public class QueryParameterKey : IQueryParameterKey
    {
        public QueryParameterKey(string key, bool required = false)
        {
            Key = key;
            Required = required;
        }

        public string Key { get; private set; }

        public bool Required { get; private set; }

        /// <summary>
        /// Two keys are equal only when both the key text and the Required flag match, and
        /// GetHashCode combines the same two fields so equal keys hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;
            var key = obj as string;
            if (key != null)
                return (Key == key);
            var paramKey = obj as QueryParameterKey;
            return (paramKey != null && Key == paramKey.Key && Required == paramKey.Required);
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode() ^ Required.GetHashCode();
        }
    }
}
