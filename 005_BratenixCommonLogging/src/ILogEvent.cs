/*
 * Read-only record of one log call: level, message, property values, optional exception, source
 * context and creation time.
 */
using System;
using System.Collections.ObjectModel;

namespace Bratenix.Common.Logging
{
    public interface ILogEvent
    {
        ILogContext Context { get; }

        string EventId { get; }

        Exception Exception { get; }

        LogLevel LogLevel { get; }

        string Message { get; }

        ReadOnlyCollection<object> PropertyValues { get; }

        DateTimeOffset TimeStamp { get; }
    }
}
