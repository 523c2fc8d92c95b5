using System;
using System.IO;

using Bratenix.Common.Logging.Serilog.Extensions;
using Serilog;

namespace Bratenix.Common.Logging.Serilog {

    public class RollingFileLogger : ILogger, IDisposable {

        private readonly global::Serilog.Core.Logger _logger;

        /// <summary>
        /// When level is None, _logger stays null and every member treats that as "log nothing", so
        /// no file is ever opened.
        /// </summary>
        public RollingFileLogger(string path, string logFileName, LogLevel level) {
            if (level == LogLevel.None) {
                return;
            }

            string fullName = Path.Combine(path, logFileName);

            // Events go through a background queue; entries still queued are flushed only when
            // this logger is disposed. At the size limit the log goes on in a new file, and the
            // last 31 files are kept.
            _logger = new LoggerConfiguration()
                .Level(level).WriteTo
                .Async(a => a.File(fullName, rollingInterval: RollingInterval.Infinite, retainedFileCountLimit: 31, rollOnFileSizeLimit: true, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}", fileSizeLimitBytes: 1024 * 1024 * 1024))
                .CreateLogger();
        }

        public bool IsEnabled(LogLevel level) {
            // Null-safe so a logger created with None always reports disabled.
            return _logger?.IsEnabled(level.AsSerilogLevel()) == true;
        }

        public void Write(ILogEvent logEvent) {
            if (_logger == null) {
                return;
            }

            // Levels without a case, such as None, are dropped silently.
            switch (logEvent.LogLevel) {
                case LogLevel.Debug:
                    _logger.DebugEvent(logEvent);
                    break;

                case LogLevel.Error:
                    _logger.ErrorEvent(logEvent);
                    break;

                case LogLevel.Fatal:
                    _logger.FatalEvent(logEvent);
                    break;

                case LogLevel.Information:
                    _logger.InformationEvent(logEvent);
                    break;

                case LogLevel.Verbose:
                    _logger.VerboseEvent(logEvent);
                    break;

                case LogLevel.Warning:
                    _logger.WarningEvent(logEvent);
                    break;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // Disposing the Serilog logger also drains the async queue.
                _logger?.Dispose();
            }
        }
    }
}
