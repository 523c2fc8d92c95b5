/*
 * Combines several resolvers into one by mapping each key to the resolver that registered it and
 * forwarding ResolveParameter to that resolver.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bratenix.Common.ServiceClient.Query
{
    public class QueryParameterResolverChain : IQueryParameterResolver
    {
        /// <summary>
        /// Created only when the first key is added; adding a resolver with no keys leaves it
        /// uncreated.
        /// </summary>
        private readonly Lazy<Dictionary<string, IQueryParameterResolver>> _keyMap = new Lazy<Dictionary<string, IQueryParameterResolver>>();
        private readonly Lazy<Dictionary<string, IQueryParameterResolver>> _requiredMap = new Lazy<Dictionary<string, IQueryParameterResolver>>();

        public void AddResolver(IQueryParameterResolver resolver)
        {
            if (resolver == null) return;
            // A key registered by two resolvers throws ArgumentException from Dictionary.Add, so
            // keys must be unique across the chain.
            foreach (var key in resolver.Keys) _keyMap.Value.Add(key, resolver);
            foreach (var key in resolver.RequiredKeys) _requiredMap.Value.Add(key, resolver);
        }

        public string[] Keys
        {
            // Before any key is added, Keys is null while RequiredKeys is an empty array.
            get { return _keyMap.IsValueCreated ? _keyMap.Value.Keys.ToArray() : null; }
        }

        public string[] RequiredKeys
        {
            get { return _requiredMap.IsValueCreated ? _requiredMap.Value.Keys.ToArray() : new string[0]; }
        }

        public virtual IQueryParameter ResolveParameter(string key, string value)
        {
            if (_keyMap.IsValueCreated && _keyMap.Value.ContainsKey(key))
                return _keyMap.Value[key].ResolveParameter(key, value);
            return null;
        }
    }
}
