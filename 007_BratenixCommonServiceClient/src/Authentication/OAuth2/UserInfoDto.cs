/*
 * Carries a user's contact details, user name, current password and new password for both
 * DataContract and Json.NET serialization.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Bratenix.Common.ServiceClient.Authentication.OAuth2
{
	/// <summary>
	/// With opt-in serialization only the marked properties are written, and each starts as an
	/// empty string rather than null.
	/// </summary>
	[DataContract]
	[JsonObject(MemberSerialization.OptIn)]
	public class UserInfoDto
	{
		[DataMember]
		[JsonProperty()]
		public string PhoneNumber { get; set; } = string.Empty;

		[DataMember]
		[JsonProperty()]
		public string Email { get; set; } = string.Empty;

		[DataMember]
		[JsonProperty()]
		public string Username { get; set; } = string.Empty;

		[DataMember]
		[JsonProperty()]
		public string Password { get; set; } = string.Empty;

		[DataMember]
		[JsonProperty]
		public string NewPassword { get; set; } = string.Empty;
	}
}
