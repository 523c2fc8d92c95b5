/*
 * Error contract with a reason, an optional message, a nested inner error, free-form data and a
 * numeric code.
 */
using Bratenix.Chaos.Common.Result;

namespace Bratenix.Chaos.Common.Error
{
    public interface IError
    {
        ResultReason Reason { get; set; }
        IError InnerError { get; set; }
        string Message { get; set; }
        string Data { get; set; }
        int ErrorCode { get; set; }
    }
}
