/*
 * Describes an error by reason, message, data string and numeric code; InnerError lets errors
 * nest, forming a chain of causes.
 */
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Result;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Common.Error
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
