/*
 * An exception carrying a login result code, which defaults to Login_failed, and an optional JSON
 * object; both can be set after construction.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions
{
	// Services
	using Bratenix.Chaos.Common.Enums;

	// External
	using Newtonsoft.Json.Linq;

	// System
	using System;

	public class NotLoggedInException : Exception
	{
		#region Properties
		public JObject Json { get; set; }
		public ChaosLoginResultEnum ResultCode { get; set; } = ChaosLoginResultEnum.Login_failed;
		#endregion
	}
}
