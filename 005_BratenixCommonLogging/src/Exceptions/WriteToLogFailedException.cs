/*
 * Thrown when writing to loggers fails; Exceptions holds the individual logger exceptions gathered
 * during one dispatch.
 */
using System;
using System.Collections.Generic;
using Bratenix.Common.Exceptions;

namespace Bratenix.Common.Logging.Exceptions
{
    public sealed class WriteToLogFailedException : BratenixException
    {
        public WriteToLogFailedException(string message, ICollection<Exception> exceptions)
            : base(message)
        {
            Exceptions = exceptions;
        }

        public ICollection<Exception> Exceptions { get; private set; }
    }
}
