/*
 * Root of logging: creates source-named contexts, forwards events and level checks, and is
 * disposable.
 */
using System;

namespace Bratenix.Common.Logging
{
    public interface ILog : IDisposable
    {
        void DispatchEvent(ILogEvent logEvent);

        ILogContext ForSource(Type type, string contextId = null);

        ILogContext ForSource(string source, string contextId = null);

        ILogContext ForSource<TSource>(TSource source, string contextId = null);

        bool IsEnabled(LogLevel level);
    }
}
