/*
 * Resolver that recognizes no keys: Keys and RequiredKeys are never set, so they stay null, and
 * ResolveParameter always returns null.
 */
namespace Bratenix.Common.ServiceClient.Query
{
    public class QueryParameterResolver : IQueryParameterResolver
    {
        public string[] Keys { get; private set; }
        public string[] RequiredKeys { get; private set; }

        public IQueryParameter ResolveParameter(string key, string value)
        {
            return null;
        }
    }
}
