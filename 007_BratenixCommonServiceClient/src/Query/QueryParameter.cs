/*
 * Represents one key/value segment of a query string. ToString writes it URL-encoded as
 * "key=value", or as the bare key when the value is null or empty, and Parse reads one such
 * segment back.
 */
using System;
using Bratenix.Common.Extensions;

namespace Bratenix.Common.ServiceClient.Query
{
    public class QueryParameter : IQueryParameter
    {
        public QueryParameter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }

        public string Value { get; private set; }

        public override string ToString()
        {
            return !string.IsNullOrEmpty(Value) ?  Key.UrlEncode() + "=" + Value.UrlEncode() : Key.UrlEncode() ?? "";
        }

        /// <summary>
        /// For example, "a=1" gives key "a" and value "1", and "b" gives a key-only parameter.
        /// "a==1" splits into two non-empty parts and gives "a" and "1", while "a=1=2" has three
        /// parts and throws InvalidParameterException. Null or empty input returns null.
        /// </summary>
        public static QueryParameter Parse(string paramString)
        {
            if (string.IsNullOrEmpty(paramString)) return null;
            if (!paramString.Contains("="))
                return new QueryParameter(paramString, null);
            // Empty entries are dropped, so "a=" becomes the key-only parameter "a", while "=a"
            // stays a key-only parameter named by the full string, '=' included.
            var parts = paramString.Split(new[]{'='}, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1)
                return new QueryParameter(paramString.TrimEnd('='), null);
            if (parts.Length == 2)
                return new QueryParameter(parts[0], parts[1]);

            throw new InvalidParameterException("Parameters must be of format 'key=value' or 'key'");
        }
    }
}
