using System.Net;
using Newtonsoft.Json.Linq;

namespace Bratenix.Common.ServiceClient.Authentication.OAuth2
{
	/// <summary>
	/// The token endpoint's answer: the parsed JSON body, or the HTTP status of a response that had
	/// no body to parse.
	/// </summary>
	public class TokenResponse
	{
		public TokenResponse(string raw)
		{
			Json = JObject.Parse(raw);
		}

		public TokenResponse(HttpStatusCode statusCode, string reason)
		{
			IsHttpError = statusCode != HttpStatusCode.OK;
			HttpErrorStatusCode = statusCode;
			HttpErrorReason = reason;
			Json = new JObject();
		}

		public JObject Json { get; }

		public bool IsHttpError { get; }

		public HttpStatusCode HttpErrorStatusCode { get; }

		public string HttpErrorReason { get; }

		public bool IsError => IsHttpError || Json["error"] != null;

		public string Error => IsHttpError ? HttpErrorReason : (string)Json["error"];

		public string AccessToken => (string)Json["access_token"];

		public string RefreshToken => (string)Json["refresh_token"];

		public long ExpiresIn => (long?)Json["expires_in"] ?? 0;
	}
}
