/*
 * Resolves the "skip" and "take" query keys into paging parameters for a QueryParameterCollection.
 * Neither key is registered as required, so RequiredKeys is always empty.
 */
using System;
using System.Linq;

namespace Bratenix.Common.ServiceClient.Query
{
    public class PagingFilterResolver : IQueryParameterResolver
    {
        private static readonly IQueryParameterKey[] _keys = new[]
                                                                 {
                                                                     new QueryParameterKey(PagingFilterSkip.ParamKey), 
                                                                     new QueryParameterKey(PagingFilterTake.ParamKey)
                                                                 };

        public string[] Keys
        {
            get
            {
                return _keys.Select(k => k.Key).ToArray();
            }
        }
        public string[] RequiredKeys
        {
            get
            {
                return _keys.Where(k => k.Required)
                    .Select(k => k.Key)
                    .ToArray();
            }
        }

        /// <summary>
        /// Values go through Int32.Parse under the current culture, so "skip" with "20" gives
        /// PagingFilterSkip(20), while a non-numeric value throws FormatException and a null one
        /// ArgumentNullException. Unknown keys return null, and the collection skips them.
        /// </summary>
        public IQueryParameter ResolveParameter(string key, string value)
        {
            switch (key)
            {
                case PagingFilterSkip.ParamKey:
                    return new PagingFilterSkip(Int32.Parse(value));
                case PagingFilterTake.ParamKey:
                    return new PagingFilterTake(Int32.Parse(value));

                default:
                    return null;
            }
        }
    }
}
