/*
 * Supplies Bearer authorization headers for outgoing requests by getting OAuth2 tokens with a user
 * name and password and caching them until shortly before they expire. GetTokenAsync,
 * RefreshTokenAsync, ChangeCredentials and ValidateCredentials call the token endpoint through
 * GetTokenFromServer or an OAuth2Client. GetTokenAsync, RefreshTokenAsync and ChangeCredentials
 * pass a successful response through HandleTokenResponse, which validates it and then writes the
 * access token, refresh token and expiry together under one write lock. Two reader-writer locks
 * keep the stored credentials separate from the stored tokens: getters take read locks, and
 * setters take none, so writes belong inside a held write lock. When a refresh is rejected, the
 * tokens are cleared so the next GetTokenAsync check falls back to the stored credentials.
 */
#region

using System;
using System.Net;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Chaos.Common.Enums;
using Bratenix.Common.ServiceClient.Authentication.Exceptions;
using Bratenix.Common.ServiceClient.Logging;
using Bratenix.Common.Logging;
using Bratenix.Common.Threading;

#endregion

namespace Bratenix.Common.ServiceClient.Authentication.OAuth2
{
	/// <summary>
	/// Each instance holds one credential set and one token set, and _instanceId ties together the
	/// log entries from that instance.
	/// </summary>
	public class OAuth2Authentication : IAuthentication
	{
		/// <summary>
		/// Guards _credentials: the Credentials getter reads under it, and ChangeCredentials writes
		/// under it when it adopts new credentials.
		/// </summary>
		private readonly ReaderWriterLockSlim _credentialsLock =
			new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

		/// <summary>
		/// Guards the access token, refresh token and expiry; StoreToken changes all three while
		/// holding this lock for writing.
		/// </summary>
		private readonly ReaderWriterLockSlim _tokensLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);

		/// <summary>
		/// Random per instance and written into each log message, so entries from separate
		/// instances sharing a log can be told apart.
		/// </summary>
		private readonly Guid _instanceId;

		private readonly ServiceClientLogContext _log;

		/// <summary>
		/// Minutes before the stored expiry at which a token already counts as expired. With
		/// ExpiresIn 3600, the token is renewed on the first request after 58 minutes.
		/// </summary>
		private const int ExpiryMargin = 2;

		/// <summary>
		/// Sent with each password-grant request together with the user name and password; the
		/// refresh grant does not send it.
		/// </summary>
		private string _clientId = "";

		private string _clientVersion = "";

		private NetworkCredential _credentials;

		private string _accessToken;
		/// <summary>
		/// Token endpoint for both the password grant and the refresh grant, and the scope passed
		/// to ForRequest for per-request logs.
		/// </summary>
		private readonly Uri _tokenUrl;
		/// <summary>
		/// Local time; DateTime.MinValue means no token is stored.
		/// </summary>
		private DateTime _tokenExpiry;
		private string _refreshToken;

		/// <summary>
		/// Parses the string as an absolute URI, so a relative or malformed URL throws
		/// UriFormatException before any state is set.
		/// </summary>
		public OAuth2Authentication(string tokenUrl, NetworkCredential credentials, ILogContext logContext) : this(
			new Uri(tokenUrl, UriKind.Absolute), credentials, logContext)
		{
		}

		/// <summary>
		/// Stores the credentials without contacting the server; the first token request happens
		/// lazily in GetTokenAsync. A null logContext leaves _log null, and logging calls here go
		/// through ?. so they are then skipped.
		/// </summary>
		public OAuth2Authentication(Uri tokenUrl, NetworkCredential credentials, ILogContext logContext, string clientId = "", string clientVersion = "")
		{
			_instanceId = Guid.NewGuid();

			_clientId = clientId;
			_clientVersion = clientVersion;

			if (logContext != null)
			{
				// Wraps the caller's log in a ServiceClientLogContext scoped to this type, which
				// can later create per-request child logs with ForRequest.
				_log = new ServiceClientLogContext(logContext.Log, logContext.Source, null).ForSource(typeof(OAuth2Authentication));
			}

			_tokenUrl = tokenUrl;
			Credentials = credentials;
			logContext?.Verbose(ClientEventId.Oauth2AuthenticationInitializing,
				"OAuth2Authentication created. Uri={uri},UserName={username},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
				_tokenUrl, credentials?.UserName, _instanceId, Thread.CurrentThread.ManagedThreadId);
		}

		/// <summary>
		/// The setter takes no lock and relies on the caller holding _credentialsLock for writing,
		/// as ChangeCredentials does; the constructor assigns it before the instance is shared.
		/// </summary>
		private NetworkCredential Credentials
		{
			get
			{
				using (DisposableLock.CreateRead(_credentialsLock))
				{
					return _credentials;
				}
			}

			set => _credentials = value;
		}

		/// <summary>
		/// The token setters take no lock because StoreToken already holds the write lock on
		/// _tokensLock, and taking it again would throw LockRecursionException under NoRecursion.
		/// </summary>
		private string AccessToken
		{
			get
			{
				using (DisposableLock.CreateRead(_tokensLock))
				{
					return _accessToken;
				}
			}
			set => _accessToken = value;
		}

		private string RefreshToken
		{
			get
			{
				using (DisposableLock.CreateRead(_tokensLock))
				{
					return _refreshToken;
				}
			}
			set => _refreshToken = value;
		}

		private DateTime TokenExpiry
		{
			get
			{
				using (DisposableLock.CreateRead(_tokensLock))
				{
					return _tokenExpiry;
				}
			}
			set => _tokenExpiry = value;
		}

		/// <summary>
		/// Replaces any non-empty secret with asterisks for logging; null and empty pass through
		/// unchanged, so logs still show whether a value was present.
		/// </summary>
		private static string MaskSecret(string value)
		{
			return string.IsNullOrEmpty(value) ? value : "***";
		}

		/// <summary>
		/// Performs the resource-owner password grant with a new OAuth2Client that is disposed
		/// after the call. Credentials is dereferenced at the request, so a null value throws here,
		/// and the callers log that and rethrow.
		/// </summary>
		private async Task<TokenResponse> GetTokenFromServer(NetworkCredential credentials, ILogContext logContext)
		{
			using (var client = new OAuth2Client(_tokenUrl))
			{
				logContext?.Verbose(ClientEventId.Oauth2AuthenticationGetTokenFromServer,
					"Get authentication token, Uri={uri},UserName={username},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
					_tokenUrl, credentials.UserName, _instanceId, Thread.CurrentThread.ManagedThreadId);

				return await client.RequestResourceOwnerPasswordAsync(credentials.UserName, credentials.Password, _clientId, _clientVersion);
			}
		}

		private static AuthenticationHeaderValue GetAuthenticationHeader(string token)
		{
			return new AuthenticationHeaderValue("Bearer", token);
		}

		/// <summary>
		/// Validation runs before storing, so an error response never overwrites the cached tokens;
		/// each stage logs its failure and rethrows the original exception.
		/// </summary>
		private void HandleTokenResponse(TokenResponse tokenResponse, ILogContext logContext)
		{
			// Validate token response
			try
			{
				ValidateTokenResponse(tokenResponse, logContext);
			}
			catch (Exception e)
			{
				logContext?.Debug(1203, e,
					"There was an error validating token response. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
					_instanceId, Thread.CurrentThread.ManagedThreadId);
				throw;
			}

			// Store token
			try
			{
				StoreToken(tokenResponse);
			}
			catch (Exception e)
			{
				logContext?.Debug(1203, e,
					"There was an error storing token from token response. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
					_instanceId, Thread.CurrentThread.ManagedThreadId);
				throw;
			}
		}

		/// <summary>
		/// Clears both tokens and sets the expiry to DateTime.MinValue, so the next GetTokenAsync
		/// check treats the cache as empty and requests a new token with the stored credentials.
		/// </summary>
		private void ResetTokens()
		{
			StoreToken(null);
		}

		/// <summary>
		/// The HTTP failure is checked first, so a response that is both an HTTP error and an OAuth
		/// error raises AuthenticationHttpException. The OAuth error code is passed to
		/// AuthenticationException, and ChangeCredentials compares the exception message with
		/// invalid_grant and invalid_client.
		/// </summary>
		private void ValidateTokenResponse(TokenResponse tokenResponse, ILogContext logContext)
		{
			if (tokenResponse.IsHttpError)
			{
				logContext?.Debug(ClientEventId.ErrorSendingRequest,
					"The request resulted in a http error. HttpError={HttpError},Reason={Reason},AuthInstanceId={AuthInstanceId}, ThreadId={ThreadId}",
					tokenResponse.HttpErrorStatusCode, tokenResponse.HttpErrorReason, _instanceId,
					Thread.CurrentThread.ManagedThreadId);

				throw new AuthenticationHttpException(tokenResponse.HttpErrorStatusCode,
					tokenResponse.HttpErrorReason);
			}

			if (tokenResponse.IsError)
			{
				logContext?.Debug(ClientEventId.ErrorSendingRequest,
					"The request resulted in an error. Error={Error},AuthInstanceId={AuthInstanceId}, ThreadId={ThreadId}",
					tokenResponse.Error, _instanceId, Thread.CurrentThread.ManagedThreadId);

				throw new AuthenticationException(tokenResponse.Error);
			}
		}

		/// <summary>
		/// A null response clears the tokens; otherwise all three values are replaced together
		/// while the write lock is held.
		/// </summary>
		private void StoreToken(TokenResponse tokenResponse)
		{
			try
			{
				using (DisposableLock.CreateWrite(_tokensLock))
				{
					if (tokenResponse == null)
					{
						_log?.Verbose(ClientEventId.Oauth2AuthenticationStoreToken,
							"Storing null tokens. AccessToken={AccessToken},RefreshToken={RefreshToken},TokenExpiry={TokenExpiry}",
							null, null, DateTime.MinValue);
						AccessToken = null;
						RefreshToken = null;
						TokenExpiry = DateTime.MinValue;
					}
					else
					{
						_log?.Verbose(ClientEventId.Oauth2AuthenticationStoreToken,
							"Storing tokens. AccessToken={AccessToken},RefreshToken={RefreshToken},TokenExpiresIn={TokenExpiresIn},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
							MaskSecret(tokenResponse.AccessToken), MaskSecret(tokenResponse.RefreshToken), tokenResponse.ExpiresIn);
						AccessToken = tokenResponse.AccessToken;
						RefreshToken = tokenResponse.RefreshToken;

						// ExpiresIn is taken as seconds from local time, the same clock
						// GetTokenAsync compares against. For example, ExpiresIn 1800 at 10:00 gives
						// an expiry of 10:30.
						var expiry = DateTime.Now.AddSeconds(tokenResponse.ExpiresIn);
						TokenExpiry = expiry;
						_log?.Verbose(ClientEventId.Oauth2AuthenticationStoreToken,
							"Storing tokens. TokenExpires={TokenExpires},AccessToken={AccessToken},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
							expiry.ToString("O"));
					}
				}
			}
			catch (Exception e)
			{
				_log?.Error(ClientEventId.Oauth2AuthenticationStoreToken, e,
					"There was an error storing tokens. AccessToken={AccessToken},RefreshToken={RefreshToken},TokenExpiry={TokenExpiry},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
					MaskSecret(AccessToken), MaskSecret(RefreshToken), TokenExpiry);
				throw;
			}
		}

		/// <summary>
		/// Tries new credentials against the token endpoint and adopts them, with the tokens they
		/// produced, only when the grant succeeds; a failure keeps the previous credentials and
		/// tokens. Known OAuth error codes become a result code instead of an exception.
		/// </summary>
		public async Task<ServerResponseChaosLogin> ChangeCredentials(NetworkCredential credentials)
		{
			var serverResponse = new ServerResponseChaosLogin();
			_log?.Verbose(ClientEventId.Oauth2AuthenticationChangeCredentials,
				"Changing credentials. UserName={UserName},Password={Password},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
				credentials?.UserName, MaskSecret(credentials?.Password), _instanceId,
				Thread.CurrentThread.ManagedThreadId);


			using (var requestLog = _log?.ForRequest(_tokenUrl))
			{
				_log?.Verbose(ClientEventId.Oauth2AuthenticationChangeCredentials,
					"Changing credentials2. UserName={UserName},Password={Password},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
					credentials?.UserName, MaskSecret(credentials?.Password), _instanceId,
					Thread.CurrentThread.ManagedThreadId);
				// Gives tokenResponse a value even if GetTokenFromServer throws, because the catch
				// below reads its Json.
				TokenResponse tokenResponse = new TokenResponse(HttpStatusCode.OK, "");
				try
				{
					try
					{
						tokenResponse = await GetTokenFromServer(credentials, requestLog);
					}
					catch (Exception e)
					{
						requestLog?.Debug(ClientEventId.Oauth2AuthenticationChangeCredentials, e,
							"There was an error getting token from server. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
							_instanceId, Thread.CurrentThread.ManagedThreadId);
						throw;
					}

					HandleTokenResponse(tokenResponse, requestLog);

					// Credentials are swapped only after the new token was validated and stored,
					// so a rejected login keeps the old credential set.
					using (DisposableLock.CreateWrite(_credentialsLock))
					{
						Credentials = credentials;
					}
					serverResponse.ResultCode = ChaosLoginResultEnum.Success;
				}
				catch (Exception e)
				{
					requestLog?.Debug(ClientEventId.Oauth2AuthenticationChangeCredentials, e,
						"There was an error changing credentials. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
						_instanceId, Thread.CurrentThread.ManagedThreadId);
					// The result depends on the error code in the exception message. For
					// invalid_grant, an error_uri in the JSON means the login is disabled, and
					// without one the credentials are wrong. For invalid_client, an
					// error_description marks the client as unsupported; without it the result
					// code keeps its default and the method still returns normally. Any other
					// error is rethrown.
					if (e.Message == "invalid_grant")
					{
						var errorUri = (string)tokenResponse.Json["error_uri"];
						if (errorUri != null)
						{
							serverResponse.ResultCode = ChaosLoginResultEnum.LoginDisabled;
							serverResponse.Json = tokenResponse.Json;
						}
						else
						{
							// Return that login failed.
							serverResponse.ResultCode = ChaosLoginResultEnum.CredentialsNotValid;
							serverResponse.Json = tokenResponse.Json;
						}
					}
					else if (e.Message == "invalid_client")
					{
						var errorDesc = (string)tokenResponse.Json["error_description"];
						if (errorDesc != null)
						{
							// Return that the client version is not the same. 
							serverResponse.ResultCode = ChaosLoginResultEnum.ClientNotSupported;
							serverResponse.Json = tokenResponse.Json;
						}
					}
					else
					{
						throw;
					}
				}
			}

			return serverResponse;
		}

		/// <summary>
		/// True once any credential object has been set, whether or not the server has accepted it.
		/// </summary>
		public bool HasCredentials()
		{
			return Credentials != null;
		}

		/// <summary>
		/// Checks credentials against the server without storing either the token or the
		/// credentials; it completes on success and throws AuthenticationHttpException or
		/// AuthenticationException on a rejected response.
		/// </summary>
		public async Task ValidateCredentials(NetworkCredential credentials)
		{
			using (var requestLog = _log?.ForRequest(_tokenUrl))
			{
				TokenResponse tokenResponse;

				try
				{
					tokenResponse = await GetTokenFromServer(credentials, requestLog);
				}
				catch (Exception e)
				{
					requestLog?.Debug(ClientEventId.Oauth2AuthenticationValidateCredentials, e,
						"There was an error getting token from server. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
						_instanceId, Thread.CurrentThread.ManagedThreadId);
					throw;
				}

				ValidateTokenResponse(tokenResponse, requestLog);
			}
		}

		/// <summary>
		/// Reuses the cached access token unless it is missing or within ExpiryMargin minutes of
		/// expiry. Example: with an expiry of 10:30, at 10:28 DateTime.Now plus 2 minutes is 10:30,
		/// the comparison is true and a new token is fetched; at 10:27 the cached token is used.
		/// </summary>
		public async Task<AuthenticationHeaderValue> GetTokenAsync()
		{
			if (string.IsNullOrEmpty(AccessToken) || TokenExpiry <= DateTime.Now.AddMinutes(ExpiryMargin))
			{
				_log?.Verbose(ClientEventId.Oauth2AuthenticationGetTokenAsync,
					"GetTokenAsync. Stored token is invalid, getting a new token from the server. AuthInstanceId={AuthInstanceId}, ThreadId={ThreadId}",
					_instanceId, Thread.CurrentThread.ManagedThreadId);

				using (var requestLog = _log?.ForRequest(_tokenUrl))
				{
					TokenResponse tokenResponse;

					try
					{
						// Uses the stored credentials; if none were ever set, GetTokenFromServer
						// throws and the exception is logged and rethrown.
						tokenResponse = await GetTokenFromServer(Credentials, requestLog);
					}
					catch (Exception e)
					{
						_log?.Debug(ClientEventId.Oauth2AuthenticationGetTokenAsync, e,
							"There was an error getting the token from the server. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
							_instanceId, Thread.CurrentThread.ManagedThreadId);
						throw;
					}

					HandleTokenResponse(tokenResponse, requestLog);
				}
			}
			else
			{
				_log?.Verbose(ClientEventId.Oauth2AuthenticationGetTokenAsync,
					"GetTokenAsync. Stored token is valid. TokenExpires={TokenExpires},AccessToken={AccessToken},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
					TokenExpiry.ToString("O"), MaskSecret(AccessToken), _instanceId, Thread.CurrentThread.ManagedThreadId);
			}

			try
			{
				// Reads AccessToken again after any fetch, so the header carries the token that
				// HandleTokenResponse just stored.
				var header = GetAuthenticationHeader(AccessToken);

				_log?.Verbose(ClientEventId.Oauth2AuthenticationGetTokenAsync,
					"GetTokenAsync. Generated header. Header={Header},AuthInstanceId={AuthInstanceId}, ThreadId={ThreadId}",
					header.Scheme, _instanceId, Thread.CurrentThread.ManagedThreadId);

				return header;
			}
			catch (Exception e)
			{
				_log?.Debug(ClientEventId.Oauth2AuthenticationGetTokenAsync, e,
					"There was an error retrieving the authentication header from the access token. AuthInstanceId={AuthInstanceId},AccessToken={AccessToken},ThreadId={ThreadId}",
					_instanceId, MaskSecret(AccessToken), Thread.CurrentThread.ManagedThreadId);
				throw;
			}
		}

		/// <summary>
		/// Uses the refresh grant when a refresh token is stored and otherwise falls back to
		/// GetTokenAsync. That fallback can return the still-valid cached token instead of a new
		/// one, because GetTokenAsync fetches only when the token is missing or near expiry.
		/// </summary>
		public async Task<AuthenticationHeaderValue> RefreshTokenAsync()
		{
			_log?.Verbose(ClientEventId.Oauth2AuthenticationRefreshTokenAsync, "Refreshing token. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}", _instanceId,
				Thread.CurrentThread.ManagedThreadId);

			// No refresh token, just get a new one
			if (string.IsNullOrEmpty(RefreshToken))
			{
				return await GetTokenAsync();
			}

			// Refresh token
			using (var requestLog = _log?.ForRequest(_tokenUrl))
			{
				using (var client = new OAuth2Client(_tokenUrl))
				{
					TokenResponse tokenResponse;
					try
					{
						requestLog?.Verbose(ClientEventId.Oauth2AuthenticationRefreshTokenAsync,
							"Calling refresh endpoint. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
							_instanceId, Thread.CurrentThread.ManagedThreadId);

						tokenResponse = await client.RequestRefreshTokenAsync(RefreshToken);

						// Only invalid_grant triggers the fallback to credentials here; other
						// error responses fall through to HandleTokenResponse, which throws the
						// matching authentication exception.
						if (tokenResponse.IsError || tokenResponse.IsHttpError)
						{
							requestLog?.Verbose(ClientEventId.Oauth2AuthenticationRefreshTokenAsync,
								"Received an error from refresh endpoint. Error={Error},HttpErrorReason{HttpErrorReason},HttpErrorStatusCode={HttpErrorStatusCode},AuthInstanceId={AuthInstanceId}, ThreadId={ThreadId}",
								tokenResponse.Error, tokenResponse.HttpErrorReason,
								tokenResponse.HttpErrorStatusCode, _instanceId, Thread.CurrentThread.ManagedThreadId);

							if (tokenResponse.IsError && string.Equals(tokenResponse.Error, "invalid_grant"))
							{
								requestLog?.Verbose(ClientEventId.Oauth2AuthenticationRefreshTokenAsync,
									"Invalid grant. Reset tokens and try user credentials. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
									_instanceId, Thread.CurrentThread.ManagedThreadId);

								// The refresh token has expired, get a new access token using user credentials
								ResetTokens();
								return await GetTokenAsync();
							}
						}
						else
						{
							requestLog?.Verbose(ClientEventId.Oauth2AuthenticationRefreshTokenAsync,
								"Received response from refresh endpoint. AccessToken={AccessToken},AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
								MaskSecret(tokenResponse.AccessToken), _instanceId,
								Thread.CurrentThread.ManagedThreadId);
						}
					}
					catch (AuthenticationException e)
					{
						// An AuthenticationException raised inside the try is handled like an
						// invalid grant: tokens are cleared and a new token is requested with the
						// stored credentials. Other exception types propagate.
						requestLog?.Debug(ClientEventId.ErrorSendingRequest, e,
							"There was an error refreshing the token, refresh token may have expired. AuthInstanceId={AuthInstanceId},ThreadId={ThreadId}",
							_instanceId, Thread.CurrentThread.ManagedThreadId);
						// The refresh token has expired, get a new access token using user credentials
						ResetTokens();
						return await GetTokenAsync();
					}

					// Validates and stores the refreshed tokens, with the new expiry computed from
					// the refresh response's ExpiresIn.
					HandleTokenResponse(tokenResponse, requestLog);
				}
			}

			// Get the access token and create a header
			return GetAuthenticationHeader(AccessToken);
		}
	}
}
