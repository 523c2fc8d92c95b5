/*
 * Contract for routing events to a changeable set of loggers and for asking whether any logger
 * accepts a level.
 */
using System;

namespace Bratenix.Common.Logging.Dispatchers
{
    public interface ILogDispatcher : IDisposable
    {
        void DispatchEvent(ILogEvent logEvent);

        bool IsEnabled(LogLevel level);

        void AddLogger(ILogger logger);

        bool RemoveLogger(ILogger logger);
    }
}
