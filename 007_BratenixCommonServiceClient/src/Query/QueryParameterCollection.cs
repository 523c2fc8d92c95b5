/*
 * Stores query parameters keyed by name and turns incoming name/value pairs into typed parameters
 * through a set of resolvers. Parse has a resolver that lists the key build each parameter, adds
 * whatever comes back, and then checks that every key some resolver marks as required is present.
 * ToString joins the stored parameters into a query string. Parse and ValidateParameters need
 * resolvers, so a collection from the parameterless constructor is filled only through Add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using Bratenix.Common.Extensions;

namespace Bratenix.Common.ServiceClient.Query
{
    public class QueryParameterCollection
    {
        private readonly IQueryParameterResolver[] _parameterResolvers;
        private readonly Dictionary<string, IQueryParameter> _parameters = new Dictionary<string, IQueryParameter>();

        public QueryParameterCollection()
        {
        }

        public QueryParameterCollection(params IQueryParameterResolver[] parameterResolvers)
        {
            _parameterResolvers = parameterResolvers;
        }

        public QueryParameterCollection(IEnumerable<KeyValuePair<string, string>> keyValuePairs, params IQueryParameterResolver[] resolvers)
        {
            _parameterResolvers = resolvers;
            Parse(keyValuePairs);
        }

        public void Add(IQueryParameter parameter)
        {
            if (parameter == null) return;
            // Dictionary.Add throws ArgumentException when a parameter with the same key is
            // already stored; null parameters are ignored.
            _parameters.Add(parameter.Key, parameter);
        }

        public void ValidateParameters()
        {
            var requiredParameters = new HashSet<string>();
            foreach (var requiredKey in _parameterResolvers.SelectMany(resolver => resolver.RequiredKeys))
            {
                requiredParameters.Add(requiredKey);
            }
            if (requiredParameters.Count <= 0) return;
            // Only the first missing key found is reported.
            foreach (var name in requiredParameters.Where(key => !_parameters.ContainsKey(key)))
            {
                throw new MissingRequiredParameterException(name);
            }
        }

        public void Parse(IEnumerable<KeyValuePair<string, string>> keyValuePairs)
        {
            var namevalues = new NameValueCollection();
            // NameValueCollection merges repeated keys, so skip=1 and skip=2 reach the resolver as
            // "1,2", which the paging resolver cannot parse.
            foreach (var kvp in keyValuePairs) namevalues.Add(kvp.Key, kvp.Value);
            Parse(namevalues);
        }

        public void Parse(NameValueCollection parameters)
        {
            if (_parameterResolvers.IsNull() || _parameterResolvers.Length == 0) throw new InvalidResolverException("No resolver defined for the query parameter collection");
            // Empty input still runs validation, so a missing required key is reported even when
            // nothing was passed.
            if (parameters.IsNull() || parameters.Count <= 0)
            {
                ValidateParameters();
                return;
            }
            foreach (var key in parameters.AllKeys)
            {
                var resolver = _parameterResolvers.AsParallel().FirstOrDefault(r => r.Keys.Contains(key));
                // Keys that no resolver lists, or that resolve to null, are skipped without error.
                var parameter = resolver == null ? null : resolver.ResolveParameter(key, parameters[key]);
                if (parameter != null) Add(parameter);
            }
            ValidateParameters();
        }

        public override string ToString()
        {
            if (_parameters.Count == 0) return string.Empty;
            // For example, skip=20 and take=10 become "skip=20&take=10"; each part comes from
            // QueryParameter.ToString.
            return _parameters.Select(p => p.Value.ToString()).Aggregate((current, next) => current + "&" + next);
        }

        public string GetParameterValue(string paramKey)
        {
            if (!_parameters.ContainsKey(paramKey)) return null;
            return _parameters[paramKey]?.Value;
        }
    }
}
