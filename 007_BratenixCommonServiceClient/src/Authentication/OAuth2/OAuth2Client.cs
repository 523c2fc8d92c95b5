/*
 * Both public request methods build a form dictionary and hand it to RequestAsync. RequestAsync
 * posts the form to the token URL through a single HttpClient kept for the life of the
 * OAuth2Client and wraps the answer in a TokenResponse. Dispose releases that HttpClient, so
 * requests made after it throw.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Bratenix.Common.ServiceClient.Authentication.OAuth2
{
	/// <summary>
	/// Posts the password and refresh-token grants as a form to the token endpoint. A 200 or 400
	/// answer is read as JSON; any other status becomes an HTTP error.
	/// </summary>
	public class OAuth2Client : IDisposable
	{
		private readonly HttpClient _client = new HttpClient();
		private readonly Uri _tokenUrl;

		public OAuth2Client(Uri tokenUrl)
		{
			_tokenUrl = tokenUrl;
		}

		public Task<TokenResponse> RequestResourceOwnerPasswordAsync(string userName, string password, string clientId, string clientVersion)
		{
			return RequestAsync(new Dictionary<string, string>
			{
				{ "grant_type", "password" },
				{ "username", userName },
				{ "password", password },
				{ "client_id", clientId },
				{ "client_version", clientVersion }
			});
		}

		public Task<TokenResponse> RequestRefreshTokenAsync(string refreshToken)
		{
			return RequestAsync(new Dictionary<string, string>
			{
				{ "grant_type", "refresh_token" },
				{ "refresh_token", refreshToken }
			});
		}

		private async Task<TokenResponse> RequestAsync(Dictionary<string, string> form)
		{
			// The using disposes the response once the body has been read. ConfigureAwait(false)
			// keeps continuations off the caller's context, such as a UI thread.
			using (var response = await _client.PostAsync(_tokenUrl, new FormUrlEncodedContent(form)).ConfigureAwait(false))
			{
				// A 400 is parsed like a 200 because the OAuth2 token endpoint returns its error
				// as JSON in the body, which TokenResponse.IsError and Error then read.
				if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.BadRequest)
				{
					return new TokenResponse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				// Any other status, such as 401 or 500, gives IsHttpError true and an empty Json,
				// so AccessToken is null.
				return new TokenResponse(response.StatusCode, response.ReasonPhrase);
			}
		}

		public void Dispose()
		{
			_client.Dispose();
		}
	}
}
