using System;

namespace Bratenix.Common.ServiceClient.Authentication.Exceptions
{
    /// <summary>
    /// Internal exception thrown when trying to authenticate
    /// </summary>
    public class AuthenticationException : Exception
    {
        /// <summary>
        /// Constructor with a message to display
        /// </summary>
        /// <param name="message"></param>
        public AuthenticationException(string message) : this(message, null)
        {
        }

        /// <summary>
        /// Constructor with a message and an existing exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public AuthenticationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
