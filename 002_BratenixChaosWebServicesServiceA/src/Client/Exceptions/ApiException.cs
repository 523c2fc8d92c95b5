/*
 * Exception type that carries only a message and an optional inner exception, with no further
 * state.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions
{
    public class ApiException : Exception
    {
        public ApiException(string message) : base(message)
        {
        }

        public ApiException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
