namespace Bratenix.Common.ServiceClient.Query
{
	/// <summary>
	/// Result for a search operation.
	/// </summary>
	/// <typeparam name="TResult">The type of the result.</typeparam>
	public interface ISearchResult<out TResult>
	{
		/// <summary>
		/// Gets the search hits.
		/// </summary>
		TResult Result
		{
			// Holds only the returned hits, which may be one page of a larger total.
			get;
		}

		/// <summary>
		/// Gets the total amount of the search hits
		/// </summary>
		long? Count
		{
			// Null when the service does not report a total; it can exceed the number of hits in
			// Result.
			get;
		}
	}
}
