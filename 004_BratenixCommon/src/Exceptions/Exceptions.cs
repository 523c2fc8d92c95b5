/*
 * Defines a base exception for the library and two subclasses, one for database failures and one
 * for items not found, so callers can catch either kind or both through the base.
 */
using System;

namespace Bratenix.Common.Exceptions
{
    /// <summary>
    /// Each constructor only passes its arguments on to Exception.
    /// </summary>
    public class BratenixException : Exception
    {
        public BratenixException() { }
        public BratenixException(string message) : base(message) { }
        public BratenixException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class DatabaseException : BratenixException
    {
        public DatabaseException() { }
        public DatabaseException(string message) : base(message) { }
        public DatabaseException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class NotFoundException : BratenixException
    {
        public NotFoundException() { }
        public NotFoundException(string message) : base(message) { }
        public NotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }
}
