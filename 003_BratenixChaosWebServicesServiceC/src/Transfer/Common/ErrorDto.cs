/*
 * Describes an error that can chain to an InnerError of the same type, so nested failures form a
 * list ending at null. The constructors set reason, message and inner error; ErrorCode and Data
 * are set only through their properties.
 */
using System.Runtime.Serialization;
using Bratenix.Chaos.Common.Result;
using Newtonsoft.Json;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common
{
	[DataContract]
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class ErrorDto
	{

        [DataMember]
        [JsonProperty]
        public int ErrorCode { get; set; } = 0;

        public const string TypeIdentifier = "{5C724EA7-F6E2-4720-B864-3F8C90F1E526}";

		public ErrorDto()
		{
		}

		/// <summary>
		/// Lets callers chain an inner error without giving a message, forwarding null as the
		/// message.
		/// </summary>
		public ErrorDto(ResultReason reason, ErrorDto innerError)
		: this(reason, null, innerError)
		{
		}

		public ErrorDto(ResultReason reason, string message = null, ErrorDto innerError = null)
		{
			Reason = reason;
			InnerError = innerError;
			Message = message;
		}

		[DataMember]
		[JsonProperty]
		public ResultReason Reason { get; set; }

		[DataMember]
		[JsonProperty]
		public ErrorDto InnerError { get; set; }

		[DataMember]
		[JsonProperty]
		public string Message { get; set; }

		[DataMember]
		[JsonProperty]
		public string Data { get; set; }
	}
}
