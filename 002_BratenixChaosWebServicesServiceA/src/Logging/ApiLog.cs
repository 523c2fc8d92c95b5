/*
 * Sets up the API's logging entry points. ApiLog lazily creates one ILog per instance and hands
 * out ApiLogContext objects tagged with a source name. Those contexts create ApiMethodLogContext
 * objects that also carry a method name. Both context types can extend their source into a chain
 * joined by "->".
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Common;
using Bratenix.Common.Logging;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Text;
using Bratenix.Chaos.WebServices.Service.Api.Client.Extensions;
using Microsoft.Win32;

namespace Bratenix.Chaos.WebServices.Service.Api.Logging {
    internal class ApiLog {
        // Default log
        private static readonly string DefaultLogPath  = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Bratenix", "chaosw", "api", Common.Constants.ApiVersionString, "Log");
        /// <summary>
        /// DefaultLogPath above sits under the user's roaming application data in a folder per
        /// Constants.ApiVersionString, and this is the file name inside that folder.
        /// </summary>
        private const string DefaultLogFileName = "ChaoswApiLog.log";

        // Configuration
        private static readonly string LogKey          = Common.Constants.RegistryBaseKey + @"\Log";
        /// <summary>
        /// Lazy defers CreateLog until the first ForSource call and, in its default thread-safe
        /// mode, runs it once per ApiLog instance.
        /// </summary>
        private             Lazy<ILog> _log            = new Lazy<ILog>(CreateLog);
        private const       string     FileLogPathKey  = "FileLogPath";
        private const       string     FileLogFileNameKey  = "FileLogFileName";
        private const       string     LogLevelKey     = "LogLevel";

        /// <summary>
        /// Takes the default path and file name, then picks a dispatcher. If either is null or
        /// empty, it uses a direct dispatcher over a NullLogger. Otherwise it uses a background
        /// dispatcher over the collected loggers, which here holds a single NullLogger.
        /// </summary>
        private static ILog CreateLog()
        {
            string fileLogPath        = null;
            string fileLogFileName        = null;

            fileLogPath = DefaultLogPath;
            fileLogFileName = DefaultLogFileName;

            if( string.IsNullOrEmpty(fileLogPath) || string.IsNullOrEmpty(fileLogFileName))
                return new Log(new Bratenix.Common.Logging.Dispatchers.DirectLogDispatcher(new Bratenix.Common.Logging.NullLogger(), false));

            var loggers = new List<ILogger>();

            if(fileLogPath != null && fileLogFileName != null)
                loggers.Add(new NullLogger());

            return new Log(new Bratenix.Common.Logging.Dispatchers.BackgroundLogDispatcher(loggers));
        }

        [ExcludeFromCodeCoverage]
        public void Flush() {
            // Blocks the caller for a fixed 250 ms; it makes no call on the log or its dispatcher.
            Thread.Sleep(250);
        }

        public ApiLogContext ForSource(string source, string contextId = null)
        {
            return new ApiLogContext(_log.Value, source, contextId);
        }
        public ApiLogContext ForSource(Type type, string contextId = null)
        {
            return ForSource(type.FullName, contextId);
        }
        /// <summary>
        /// typeof(TSource) is the compile-time type, so the argument's value is ignored, and an
        /// object passed through a base-typed variable is named by the base type.
        /// </summary>
        public ApiLogContext ForSource<TSource>(TSource source, string contextId = null)
        {
            return ForSource(typeof(TSource), contextId);
        }
    }

    public class ApiLogContext : LogContext, IDisposable
    {
        public ApiLogContext(ILog log, string source) : base(log, source) { }
        public ApiLogContext(ILog log, string source, string contextId) : base(log, source, contextId) { }
        /// <summary>
        /// ForSource uses this to derive a new context from the current one, passing the combined
        /// source chain as the second argument.
        /// </summary>
        private ApiLogContext(ApiLogContext context, string contextId) : base(context, contextId) { }

        public ApiMethodLogContext ForMethod(string method)
        {
            return ApiMethodLogContext.ForMethod(Log, Source, method);
        }
        /// <summary>
        /// A null source falls back to this context's own Source.
        /// </summary>
        public ApiMethodLogContext ForMethod(string method, string source)
        {
            return ApiMethodLogContext.ForMethod(Log, source ?? Source, method);
        }
        public ApiLogContext ForSource(Type type)
        {
            return ForSource(type.FullName);
        }
        public ApiLogContext ForSource(string source)
        {
            // Appends the new name to the chain. With Source "Api.Client", ForSource("Repo") gives
            // "Api.Client->Repo"; with an empty or null Source it gives just "Repo".
            return new ApiLogContext(this, string.IsNullOrEmpty(Source) ? source : Source + "->" + source);
        }
        public ApiLogContext ForSource<TSource>(TSource source)
        {
            return ForSource(typeof(TSource));
        }

        /// <summary>
        /// Declared with new, and the class lists IDisposable again, so using blocks and
        /// IDisposable calls reach this method. A call made through a LogContext-typed reference
        /// does not reach it.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }
    }

    public class ApiMethodLogContext : LogContext, IDisposable
    {
        public readonly string Method;

        private ApiMethodLogContext(ILog log, string source, string method) : base(log, source)
        {
            Method = method;
        }
        /// <summary>
        /// Copies the log and the method name from the given context and takes the new source, so
        /// ForSource keeps the method while it extends the source chain.
        /// </summary>
        private ApiMethodLogContext(ApiMethodLogContext context, string source) : this(context.Log, source, context.Method) { }

        public static ApiMethodLogContext ForMethod(ILog log, string source, string method)
        {
            return new ApiMethodLogContext(log, source, method);
        }

        /// <summary>
        /// Appends Method as the last standard parameter; if the base returns a null array, the
        /// result holds only Method.
        /// </summary>
        protected override object[] GetStandardParams()
        {
            var prev = base.GetStandardParams();
            var add = new List<object>
            {
                Method
            };
            if(prev == null) return add.ToArray();
            return prev.Concat(add).ToArray();
        }
        protected override string GetStandardParamsString()
        {
            var str = new StringBuilder(base.GetStandardParamsString());
            // Doubled braces escape in the interpolated string, so the literal text
            // ",Method={Method}" is appended rather than the value; GetStandardParams supplies the
            // value.
            str.Append($",Method={{Method}}");
            return str.ToString();
        }

        public ApiMethodLogContext ForSource(Type type)
        {
            return ForSource(type.FullName);
        }
        public ApiMethodLogContext ForSource(string source)
        {
            return new ApiMethodLogContext(this, string.IsNullOrEmpty(Source) ? source : Source + "->" + source);
        }
        public ApiMethodLogContext ForSource<TSource>(TSource source)
        {
            return ForSource(typeof(TSource));
        }
        new public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }
    }
}
