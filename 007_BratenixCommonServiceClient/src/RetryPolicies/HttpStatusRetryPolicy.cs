/*
 * Retry policy that refuses retries for a fixed set of redirect, client-error and server-error
 * statuses. It forces that decision, so a chain stops before reaching later policies. Any other
 * status, and every exception, gives an unforced no-retry that leaves the choice to the rest of
 * the chain.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Bratenix.Common.ServiceClient.RetryPolicies
{
    public class HttpStatusRetryPolicy : IRetryPolicy
    {
        public static Func<IRetryPolicy> DefaultFactory { get { return () => new HttpStatusRetryPolicy(); } }

        public RetryPolicyResult Retry(HttpResponseMessage response, int numberOfCalls)
        {
            switch (response.StatusCode)
            {
                case HttpStatusCode.MovedPermanently: //301
                case HttpStatusCode.Redirect: //302/Moved
                case HttpStatusCode.SeeOther: //303
                case HttpStatusCode.NotModified: //304
                case HttpStatusCode.TemporaryRedirect: //307
                case HttpStatusCode.BadRequest: //400
                case HttpStatusCode.Forbidden: //403
                case HttpStatusCode.NotFound: //404
                case HttpStatusCode.MethodNotAllowed: //405
                case HttpStatusCode.NotAcceptable: //406
                case HttpStatusCode.Conflict: //409
                case HttpStatusCode.LengthRequired: //411
                case HttpStatusCode.PreconditionFailed: //412
                case HttpStatusCode.RequestEntityTooLarge: //413
                case HttpStatusCode.RequestUriTooLong: //414
                case HttpStatusCode.UnsupportedMediaType: //415
                case HttpStatusCode.RequestedRangeNotSatisfiable: //416
                case HttpStatusCode.ExpectationFailed: //417
                case HttpStatusCode.InternalServerError: //500
                case HttpStatusCode.HttpVersionNotSupported: //505
                    // In the default chain this forced answer keeps MaxRetryPolicy from retrying,
                    // so a 404 is never retried, while an unlisted status such as 502 falls
                    // through and MaxRetryPolicy may retry it.
                    return RetryPolicyResult.ForcedNoRetry;
            }
            return RetryPolicyResult.NoRetry;
        }

        public RetryPolicyResult Retry(Exception exception, int numberOfCalls)
        {
            return RetryPolicyResult.NoRetry;
        }
    }
}
