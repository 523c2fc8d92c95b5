/*
 * Exception hierarchy for the API layer: ApiException derives from BratenixException, and
 * DataNotLoadedException narrows it to calls on data that was not loaded.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Bratenix.Chaos.WebServices.Service.Api.Exceptions
{
    public class ApiException : Bratenix.Common.Exceptions.BratenixException
    {
        [ExcludeFromCodeCoverage]
        public ApiException() { }
        [ExcludeFromCodeCoverage]
        public ApiException(string message) : base(message){ }
        [ExcludeFromCodeCoverage]
        public ApiException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// Thrown by Component when a collection is used whose ComponentReturnData flag was not
    /// requested; the message names the collection, such as "Links data not loaded".
    /// </summary>
    public class DataNotLoadedException : ApiException
    {
        [ExcludeFromCodeCoverage]
        public DataNotLoadedException(string message) : base(message) { }
        [ExcludeFromCodeCoverage]
        public DataNotLoadedException(string message, Exception innerException) : base(message, innerException) { }
    }
}
