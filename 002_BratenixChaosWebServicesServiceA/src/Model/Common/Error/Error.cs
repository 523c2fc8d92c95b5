/*
 * Mutable error record carrying a ResultReason, an optional message, an optional nested IError and
 * a numeric code; every constructor funnels into the three-argument one.
 */
using System.Diagnostics.CodeAnalysis;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Result;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Common.Error {
    public class Error : IError {
        public const int DefaultErrorCode = 0;
        public int ErrorCode { get; set; } = DefaultErrorCode;

        [ExcludeFromCodeCoverage]
        public Error(ResultReason reason, IError innerError)
            : this(reason, null, innerError) {
        }

        /// <summary>
        /// Chains with a null message and a null inner error, then overwrites ErrorCode, which
        /// otherwise stays at DefaultErrorCode (0).
        /// </summary>
        [ExcludeFromCodeCoverage]
        public Error(ResultReason reason, int errorCode)
            : this(reason, null, null) {
            ErrorCode = errorCode;
        }

        public Error(ResultReason reason, string message = null, IError innerError = null) {
            Reason = reason;
            Message = message;
            InnerError = innerError;
        }
        public ResultReason Reason { get; set; }
        public IError InnerError { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// No constructor sets Data, so it stays null until it is assigned.
        /// </summary>
        public string Data { get; set; }
    }
}
