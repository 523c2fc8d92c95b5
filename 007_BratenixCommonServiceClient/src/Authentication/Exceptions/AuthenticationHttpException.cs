using System;
using System.Net;

namespace Bratenix.Common.ServiceClient.Authentication.Exceptions
{
    /// <summary>
    /// Internal exception thrown when authenticating with http
    /// </summary>
    public class AuthenticationHttpException : Exception
    {
        /// <summary>
        /// Construct with an error message and a status http code
        /// </summary>
        /// <param name="statusCode"></param>
        /// <param name="message"></param>
        public AuthenticationHttpException(HttpStatusCode statusCode, string message) : this(statusCode, message, null)
        {
        }

        /// <summary>
        /// Construct with an error message, a status code, and an exception base
        /// </summary>
        /// <param name="statusCode"></param>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public AuthenticationHttpException(HttpStatusCode statusCode, string message, Exception innerException) : base(message, innerException)
        {
            // The status code is kept separately from the message so callers can branch on it, for
            // example on 401 versus 403, without parsing the text.
            StatusCode = statusCode;
        }

        /// <summary>
        /// Http status error code
        /// </summary>
        public HttpStatusCode StatusCode { get; }
    }
}
