/*
 * Converts a transfer ErrorDto into an IError model, recursing through InnerError so a chain of
 * nested errors becomes a matching chain of models; null gives null.
 */
using System;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Error;
using Bratenix.Chaos.WebServices.Service.Api.Model.Common.Result;
using Bratenix.Chaos.WebServices.Service.Contract.Transfer.Common;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers.Common
{
    internal static class ErrorAssembler
    {
        public static IError AsModel(this ErrorDto error)
        {
            if (error == null)
                return null;

            // The reason is matched by its ToString text against ResultReason; text that does not
            // parse becomes Unknown.
            var reason = error.Reason.ToString();
            if (!Enum.TryParse(reason, out ResultReason result))
                result = ResultReason.Unknown;

            return new Error(result, error.Message, error.InnerError?.AsModel())
            {
                Data = error.Data,
                ErrorCode = error.ErrorCode
            };
        }
    }
}
