/*
 * Immutable record of one log call, stamped with the UTC time at construction. Events written
 * later by the background dispatcher therefore keep the time of the call.
 */
using System;
using System.Collections.ObjectModel;

namespace Bratenix.Common.Logging
{
    public class LogEvent : ILogEvent
    {
        public const int DefaultEventId = 0;

        public LogEvent(LogLevel level, ILogContext context, int eventId, string message, params object[] propertyValues)
            : this(level, context, eventId, null, message, propertyValues) { }

        public LogEvent(LogLevel level, ILogContext context, int eventId, Exception exception, string message, params object[] propertyValues)
        {
            TimeStamp = DateTimeOffset.UtcNow;
            LogLevel = level;
            Context = context;
            // Stored as the number's string form, so 42 becomes "42".
            EventId = eventId.ToString();
            Exception = exception;
            Message = message;
            // LogContext always passes a non-null array; a null array makes the ReadOnlyCollection
            // constructor throw.
            PropertyValues = new ReadOnlyCollection<object>(propertyValues);
        }

        public string EventId { get; private set; }

        public Exception Exception { get; private set; }

        public LogLevel LogLevel { get; private set; }
        
        public string Message { get; private set; }
        
        public ReadOnlyCollection<object> PropertyValues { get; private set; }

        public ILogContext Context { get; private set; }

        public DateTimeOffset TimeStamp { get; private set; }
    }
}
