/*
 * Error record that pairs a ResultReason with an optional message, an inner error, a data string
 * and a numeric code.
 */
using Bratenix.Chaos.Common.Result;

namespace Bratenix.Chaos.Common.Error
{
    public class Error : IError
    {
        public const int DefaultErrorCode = 0;

        public Error(ResultReason reason, IError innerError)
            : this(reason, null, innerError)
        { }

        /// <summary>
        /// Chains with no message or inner error and then overwrites ErrorCode; the other
        /// constructors leave it at DefaultErrorCode, 0.
        /// </summary>
        public Error(ResultReason reason, int errorCode)
            : this(reason, null, null)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; set; } = DefaultErrorCode;

        public Error(ResultReason reason, string message = null, IError innerError = null)
        {
            Reason = reason;
            Message = message;
            InnerError = innerError;
        }

        public ResultReason Reason { get; set; }

        public IError InnerError { get; set; }

        public string Message { get; set; }

        public string Data { get; set; }
    }
}
