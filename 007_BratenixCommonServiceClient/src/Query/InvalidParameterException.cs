/*
 * Thrown by QueryParameter.Parse when a segment has more than one value part.
 */
using System;

namespace Bratenix.Common.ServiceClient.Query
{
    public class InvalidParameterException : Exception
    {
        public InvalidParameterException(string message) : base(message)
        {
        }
    }
}
