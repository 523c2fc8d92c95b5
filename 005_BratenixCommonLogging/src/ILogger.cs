/*
 * A log sink that reports the levels it accepts and writes events.
 */
using System;

namespace Bratenix.Common.Logging
{
    public interface ILogger : IDisposable
    {
        bool IsEnabled(LogLevel level);

        void Write(ILogEvent logEvent);
    }
}
