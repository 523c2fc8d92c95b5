/*
 * Exception with a message and an optional inner exception; it adds no fields or behaviour beyond
 * its base type.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions
{
    public class ClientInitializationException : Exception
    {
        public ClientInitializationException(string message) : base(message)
        {
        }

        public ClientInitializationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
