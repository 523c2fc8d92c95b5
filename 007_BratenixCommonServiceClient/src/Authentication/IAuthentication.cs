namespace Bratenix.Common.ServiceClient.Authentication
{
	using System.Net.Http.Headers;
	using System.Threading.Tasks;

	/// <summary>
	/// Defines authentication manager that uses a authentication schema.
	/// </summary>
	public interface IAuthentication
	{
		/// <summary>
		/// Gets the <see cref="AuthenticationHeaderValue"/> for current user.
		/// </summary>
		/// <returns>The <see cref="AuthenticationHeaderValue"/> or null.</returns>
		Task<AuthenticationHeaderValue> GetTokenAsync();

		/// <summary>
		/// Refreshes the <see cref="AuthenticationHeaderValue"/> for current user.
		/// </summary>
		/// <returns><see cref="AuthenticationHeaderValue"/> or null.</returns>
		Task<AuthenticationHeaderValue> RefreshTokenAsync();
	}
}
