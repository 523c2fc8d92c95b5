/*
 * Pairs a login result code, which starts as Unknown until set, with the response's JSON object.
 */
using Bratenix.Chaos.Common.Enums;
using Newtonsoft.Json.Linq;

namespace Bratenix.Common.ServiceClient.Authentication.OAuth2
{
	public class ServerResponseChaosLogin
	{
		public ChaosLoginResultEnum ResultCode { get; set; } = ChaosLoginResultEnum.Unknown;
		public JObject Json { get; set; }
	}
}
