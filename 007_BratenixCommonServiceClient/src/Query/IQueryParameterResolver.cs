namespace Bratenix.Common.ServiceClient.Query
{
	/// <summary>
	/// Implementing query parameter resolver must be able to resolve values for the service and assure required values are specified.
	/// </summary>
	public interface IQueryParameterResolver
	{
		/// <summary>
		/// Every key the resolver accepts; RequiredKeys is expected to be a subset of it.
		/// </summary>
		string[] Keys { get; }

		string[] RequiredKeys { get; }

		/// <summary>
		/// Turns a raw key and value into a parameter for the service.
		/// </summary>
		IQueryParameter ResolveParameter(string key, string value);
	}
}
