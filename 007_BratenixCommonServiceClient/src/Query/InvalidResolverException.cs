/*
 * Thrown by QueryParameterCollection.Parse when the collection has no resolvers.
 */
using System;

namespace Bratenix.Common.ServiceClient.Query
{
    public class InvalidResolverException : Exception
    {
        public InvalidResolverException(string message) : base(message)
        {
        }
    }
}
