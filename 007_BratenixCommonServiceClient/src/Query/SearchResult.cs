/*
 * Pairs a query result with an optional total count, which is null when the caller does not supply
 * one.
 */
namespace Bratenix.Common.ServiceClient.Query
{
    public class SearchResult<TResult> : ISearchResult<TResult>
    {
        public SearchResult(TResult result, long? count = default(long?))
        {
            Result = result;
            Count = count;
        }

        public TResult Result { get; private set; }
        public long? Count { get; private set; }
    }
}
