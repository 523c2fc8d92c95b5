/*
 * Defines integer event ids for logging in two ranges: 1000 onward for HTTP request stages and
 * 1200 onward for OAuth2 authentication steps.
 */
namespace Bratenix.Common.ServiceClient.Logging
{
	/// <summary>
	/// Class that keeps all our task ids.
	/// </summary>
	public static class ClientEventId
	{
		#region Public Properties

		#region Http Client Ids

		/// <summary>
		/// These are const fields, so their values are copied into any calling assembly at build
		/// time, and changing one requires rebuilding those callers.
		/// </summary>
		public const int RequestSent = 1000;
		public const int RequestResponseReceived = 1001;
		public const int RequestCompleted = 1002;
		public const int RequestCanceled = 1003;
		public const int ErrorSendingRequest = 1004;

		#endregion Http Client Ids

		#region OAuth2 Client Ids

		/// <summary>
		/// The OAuth2 ids run from 1200 to 1206 and do not overlap the HTTP ids.
		/// </summary>
		public const int Oauth2AuthenticationInitializing = 1200;
		public const int Oauth2AuthenticationGetTokenFromServer = 1201;
		public const int Oauth2AuthenticationGetTokenAsync = 1202;
		public const int Oauth2AuthenticationChangeCredentials = 1203;
		public const int Oauth2AuthenticationRefreshTokenAsync = 1204;
		public const int Oauth2AuthenticationValidateCredentials = 1205;
		public const int Oauth2AuthenticationStoreToken = 1206;

		#endregion OAuth2 Client Ids

		#endregion Public Properties
	}
}
