/*
 * Creates LogContext objects for a source and passes every event and level check straight to one
 * dispatcher. That dispatcher is owned here: disposing the Log disposes it, and through it the
 * loggers.
 */
using System;
using Bratenix.Common.Logging.Dispatchers;

namespace Bratenix.Common.Logging
{
    public class Log : ILog
    {
        private readonly ILogDispatcher _dispatcher;
        private bool _disposed = false;

        public Log(ILogDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public ILogContext ForSource(string source, string contextId = null)
        {
            return new LogContext(this, source, contextId);
        }

        public ILogContext ForSource(Type type, string contextId = null)
        {
            // Uses the type's full name, for example System.String. A null type throws
            // NullReferenceException.
            return ForSource(type.FullName, contextId);
        }

        public ILogContext ForSource<TSource>(TSource source, string contextId = null)
        {
            // The name comes from the type argument, not the runtime type of source, so an object
            // passed as its base type is named after the base type.
            return ForSource(typeof(TSource), contextId);
        }

        public void DispatchEvent(ILogEvent logEvent)
        {
            _dispatcher.DispatchEvent(logEvent);
        }

        public bool IsEnabled(LogLevel level)
        {
            return _dispatcher.IsEnabled(level);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                _dispatcher.Dispose();
            }

            _disposed = true;
        }
    }
}
