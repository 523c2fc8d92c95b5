/*
 * Turns an application log event into a Serilog call at the matching level. Each level method
 * builds a message template and argument list from the event, adds the event's source and context
 * id as properties through ForEvent, then passes the event's exception, template and arguments to
 * the Serilog method of that level. The given Serilog logger is not changed; ForContext returns an
 * enriched logger used only for that one call.
 */
using System;
using System.Linq;

using Serilog;

namespace Bratenix.Common.Logging.Serilog.Extensions {

    public static class SerilogLoggerExtension {

        private struct PropertyInformation {
            public string PropertyString;
            public object[] PropertyValues;
        }

        /// <summary>
        /// Template placeholders bind to values by position, so EventId goes first to match the
        /// prefix: a message "Saved {Count}" with values [3] becomes "&lt;{EventId:l}&gt; Saved
        /// {Count}" with values [id, 3]. The :l format writes a string id without quotes.
        /// </summary>
        private static PropertyInformation GetPropertyInformation(ILogEvent logEvent) {
            return new PropertyInformation {
                PropertyString = $"<{{EventId:l}}> {logEvent.Message}",
                PropertyValues = new object[] { logEvent.EventId }.Concat(logEvent.PropertyValues).ToArray()
            };
        }

        public static global::Serilog.ILogger ForEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            return logger
                    .ForContext("Source", logEvent.Context.Source)
                    .ForContext("ContextId", logEvent.Context.ContextId);
        }

        /// <summary>
        /// The five methods below follow the same steps and differ only in the Serilog level they
        /// call.
        /// </summary>
        public static void DebugEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            var info = GetPropertyInformation(logEvent);

            logger
                .ForEvent(logEvent)
                .Debug(logEvent.Exception, info.PropertyString, info.PropertyValues);
        }

        public static void ErrorEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            var info = GetPropertyInformation(logEvent);

            logger
                .ForEvent(logEvent)
                .Error(logEvent.Exception, info.PropertyString, info.PropertyValues);
        }

        public static void FatalEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            var info = GetPropertyInformation(logEvent);

            logger
                .ForEvent(logEvent)
                .Fatal(logEvent.Exception, info.PropertyString, info.PropertyValues);
        }

        public static void InformationEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            var info = GetPropertyInformation(logEvent);

            logger
                 .ForEvent(logEvent)
                 .Information(logEvent.Exception, info.PropertyString, info.PropertyValues);
        }

        public static void VerboseEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            var info = GetPropertyInformation(logEvent);

            logger
                .ForEvent(logEvent)
                .Verbose(logEvent.Exception, info.PropertyString, info.PropertyValues);
        }

        public static void WarningEvent(this global::Serilog.ILogger logger, ILogEvent logEvent) {
            var info = GetPropertyInformation(logEvent);

            logger
                .ForEvent(logEvent)
                .Warning(logEvent.Exception, info.PropertyString, info.PropertyValues);
        }
    }
}
