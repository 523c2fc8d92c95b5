/*
 * Raised by Component once its Deleted flag is set, so any later Save, Delete, position update or
 * collection change on that instance fails.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Exceptions
{
    public class ComponentDeletedException : ApiException
    {
        [ExcludeFromCodeCoverage]
        public ComponentDeletedException() { }
        [ExcludeFromCodeCoverage]
        public ComponentDeletedException(string message) : base(message) { }
        [ExcludeFromCodeCoverage]
        public ComponentDeletedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
