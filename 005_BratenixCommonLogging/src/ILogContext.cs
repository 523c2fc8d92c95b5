/*
 * Per-source logging handle. It carries a source name and an optional context id, creates child
 * contexts, and turns level-specific write calls into events sent through its ILog.
 */
using System;

namespace Bratenix.Common.Logging
{
    public interface ILogContext
    {
        ILog Log { get; }

        string ContextId { get; }

        bool IsEnabled(LogLevel level);

        #region ILogSource

        string Source { get; }

        /// <summary>
        /// In LogContext, a child source is appended to the current one as "Parent-&gt;Child".
        /// </summary>
        ILogContext ForSource(Type type);

        ILogContext ForSource(string source);

        ILogContext ForSource<TSource>(TSource source);

        #endregion

        #region Write

        /// <summary>
        /// Each level has a plain overload and an exception overload, and eventId is stored on the
        /// event as its decimal string.
        /// </summary>
        void Debug(int eventId, string message, params object[] propertyValues);
        void Debug(int eventId, Exception exception, string message, params object[] propertyValues);

        void DispatchEvent(ILogEvent logEvent);

        void Error(int eventId, string message, params object[] propertyValues);
        void Error(int eventId, Exception exception, string message, params object[] propertyValues);
        /// <summary>
        /// Uses the exception's own Message as the message text.
        /// </summary>
        void Error(int eventId, Exception exception);

        void Fatal(int eventId, string message, params object[] propertyValues);
        void Fatal(int eventId, Exception exception, string message, params object[] propertyValues);

        void Information(int eventId, string message, params object[] propertyValues);
        void Information(int eventId, Exception exception, string message, params object[] propertyValues);

        void Verbose(int eventId, string message, params object[] propertyValues);
        void Verbose(int eventId, Exception exception, string message, params object[] propertyValues);

        void Warning(int eventId, string message, params object[] propertyValues);
        void Warning(int eventId, Exception exception, string message, params object[] propertyValues);

        #endregion
    }
}
