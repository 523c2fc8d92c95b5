/*
 * Each write method builds a LogEvent through CreateEvent and sends it to the ILog, which hands it
 * to its dispatcher. CreateEvent adds {Source} and {ContextId} placeholders to the message and
 * appends their values to the property values. Child contexts share the same ILog: ForSource
 * chains source names and ForContextId swaps the context id. Source and ContextId are set only in
 * constructors, so a context is fixed once created.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Bratenix.Common.Logging
{
    public class LogContext : ILogContext
    {
        public LogContext(ILog log)
        {
            this.Log = log;
        }

        public LogContext(ILog log, string source)
            : this(log)
        {
            Source = source;
        }

        public LogContext(ILog log, string source, string contextId)
            : this(log, source)
        {
            ContextId = contextId;
        }

        /// <summary>
        /// Copies the log and source from another context but takes a new context id. A null
        /// context throws ArgumentNullException.
        /// </summary>
        protected LogContext(ILogContext context, string contextId)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            this.Log = context.Log;
            Source = context.Source;
            ContextId = contextId;
        }

        /// <summary>
        /// Adds placeholders only for non-empty values, in the same order as GetStandardParams so
        /// names and values line up. With both set this gives
        /// "Source={Source},ContextId={ContextId}"; with neither set it gives an empty string.
        /// </summary>
        protected virtual string GetStandardParamsString()
        {
            var parts = new Collection<string>();
            if (!String.IsNullOrEmpty(Source)) parts.Add("Source={Source}");
            if (!String.IsNullOrEmpty(ContextId)) parts.Add("ContextId={ContextId}");
            return String.Join(",", parts);
        }

        protected virtual object[] GetStandardParams()
        {
            var args = new Collection<object>();
            if (!String.IsNullOrEmpty(Source)) args.Add(Source);
            if (!String.IsNullOrEmpty(ContextId)) args.Add(ContextId);
            return args.ToArray();
        }

        /// <summary>
        /// "Started" becomes "Started. Source={Source},ContextId={ContextId}", and "Done." gets
        /// only a space, not a second dot. A null or empty message becomes the placeholder list
        /// alone. With no source or id set, "Started" becomes "Started. ".
        /// </summary>
        protected string AddStandardParamsToMessage(string message)
        {
            if (String.IsNullOrEmpty(message)) return GetStandardParamsString();
            return message.EndsWith(".") ? $"{message} {GetStandardParamsString()}" : $"{message}. {GetStandardParamsString()}";
        }

        /// <summary>
        /// Standard values go after the caller's values, matching the placeholders added after the
        /// caller's text. For example, arguments (1) with source "App" give [1, "App"]. A null
        /// array gives only the standard values.
        /// </summary>
        protected object[] AddStandardParams(object[] propertyValues)
        {
            if (propertyValues == null) return GetStandardParams();
            return propertyValues.Concat(GetStandardParams()).ToArray();
        }

        protected virtual LogEvent CreateEvent(LogLevel logLevel, int eventId, Exception exception, string message, params object[] propertyValues)
        {
            return new LogEvent(logLevel, this, eventId, exception, AddStandardParamsToMessage(message), AddStandardParams(propertyValues));
        }

        protected virtual LogEvent CreateEvent(LogLevel logLevel, int eventId, string message, params object[] propertyValues)
        {
            return new LogEvent(logLevel, this, eventId, AddStandardParamsToMessage(message), AddStandardParams(propertyValues));
        }

        /// <summary>
        /// Keeps Source but replaces the context id; the new context writes through the same ILog.
        /// </summary>
        public virtual ILogContext ForContextId(string contextId)
        {
            return new LogContext(Log, Source, contextId);
        }

        #region ILogContext

        public ILog Log { get; }
        public string ContextId { get; private set; }

        /// <summary>
        /// Asks the root ILog, so the answer depends on the dispatcher's current loggers, not on
        /// this context.
        /// </summary>
        public bool IsEnabled(LogLevel level)
        {
            return Log.IsEnabled(level);
        }

        #endregion

        #region ILogSource

        public string Source { get; private set; }

        public ILogContext ForSource(Type type)
        {
            return ForSource(type.FullName);
        }

        /// <summary>
        /// For example, "App" and "Db" give "App-&gt;Db", and a null current source gives
        /// "-&gt;Db". The context id is not carried over.
        /// </summary>
        public ILogContext ForSource(string source)
        {
            return new LogContext(Log, Source + "->" + source);
        }

        public ILogContext ForSource<TSource>(TSource source)
        {
            // Named after the type argument TSource, not the runtime type of source.
            return ForSource(typeof(TSource));
        }

        #endregion

        #region Write

        /// <summary>
        /// Write methods do not check IsEnabled themselves: the event is always built and
        /// dispatched, and the dispatchers skip loggers not enabled for its level.
        /// </summary>
        public void Debug(int eventId, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Debug, eventId, message, propertyValues));
        }

        public void Debug(int eventId, Exception exception, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Debug, eventId, exception, message, propertyValues));
        }

        public void DispatchEvent(ILogEvent logEvent)
        {
            Log.DispatchEvent(logEvent);
        }

        public void Error(int eventId, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Error, eventId, message, propertyValues));
        }

        public void Error(int eventId, Exception exception, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Error, eventId, exception, message, propertyValues));
        }

        public void Error(int eventId, Exception exception)
        {
            // A null exception throws NullReferenceException here, before anything is dispatched.
            Error(eventId, exception, exception.Message);
        }

        public void Fatal(int eventId, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Fatal, eventId, message, propertyValues));
        }

        public void Fatal(int eventId, Exception exception, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Fatal, eventId, exception, message, propertyValues));
        }

        public void Information(int eventId, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Information, eventId, message, propertyValues));
        }

        public void Information(int eventId, Exception exception, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Information, eventId, exception, message, propertyValues));
        }

        public void Verbose(int eventId, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Verbose, eventId, message, propertyValues));
        }

        public void Verbose(int eventId, Exception exception, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Verbose, eventId, exception, message, propertyValues));
        }

        public void Warning(int eventId, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Warning, eventId, message, propertyValues));
        }

        public void Warning(int eventId, Exception exception, string message, params object[] propertyValues)
        {
            DispatchEvent(CreateEvent(LogLevel.Warning, eventId, exception, message, propertyValues));
        }

        #endregion
    }
}
