/*
 * Abstract file logger that appends one semicolon-separated line per entry to the file at Path.
 * Each entry is filtered first by a cached on/off flag and then by a minimum LogLevel. Subclasses
 * set Path and LogLevel. LogError, LogWarning and LogMessage all funnel into LogEntry, which
 * serialises writes with a lock and reopens the file in append mode for each entry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Bratenix.Chaos.Common.DesignPatterns;

namespace Bratenix.Chaos.Common.Log
{
    public abstract class FileLog<TLog> : SingletonProvider<TLog>, ILog
        where TLog : ILog, new()
    {
        /// <summary>
        /// This is a static field in a generic class, so each closed FileLog&lt;TLog&gt; type gets
        /// its own lock.
        /// </summary>
        private static readonly object LogFileLock = new object();

        private string _path;
        private bool? _shouldLog;

        public virtual void LogError(string message, Exception ex)
        {
            if (ex == null)
            {
                LogEntry(message, LogLevel.Error);
                return;
            }

            LogEntry($"{message}. Exception: {ex.Message}{(ex.InnerException != null ? ": " + ex.InnerException.Message : "")} StackTrace: {ex.StackTrace}", LogLevel.Error);
        }

        public virtual void LogWarning(string message)
        {
            LogEntry(message, LogLevel.Warning);
        }

        public virtual void LogMessage(string message)
        {
            LogEntry(message, LogLevel.Information);
        }

        protected void LogEntry(string message, LogLevel level)
        {
            if (!ShouldLog || !ShouldLogLevel(level)) return;

            lock (LogFileLock)
            {
                using (var file = new StreamWriter(Path, true))
                {
                    file.WriteLine("{0};{1};{2};Process={3};Thread={4}",
                        DateTime.UtcNow.ToString("o"),
                        level,
                        message,
                        Process.GetCurrentProcess().Id,
                        Thread.CurrentThread.ManagedThreadId
                    );
                    file.Flush();
                    file.Close();
                }
            }
        }

        protected LogLevel LogLevel { get; set; }

        /// <summary>
        /// Computed once and then cached: it is true only if LogLevel is above Verbose and a path
        /// is set at the first read. The Path setter replaces the cache with whether the path is
        /// non-empty, on its own.
        /// </summary>
        private bool ShouldLog =>
            (_shouldLog ?? (_shouldLog = LogLevel > LogLevel.Verbose && !string.IsNullOrEmpty(_path))).Value;

        /// <summary>
        /// Threshold test on the numeric order; with LogLevel set to Warning (3), Warning and Error
        /// (4) pass and Information (2) is dropped.
        /// </summary>
        private bool ShouldLogLevel(LogLevel level)
        {
            return level >= LogLevel;
        }

        protected string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                _shouldLog = !string.IsNullOrEmpty(_path);
            }
        }


        /// <summary>
        /// Ska vi logga?
        /// </summary>
        public bool LogErrors => this.ShouldLog && ShouldLogLevel(LogLevel.Error);

        /// <summary>
        /// Ska vi logga?
        /// </summary>
        public bool LogInformation => this.ShouldLog && ShouldLogLevel(LogLevel.Information);

        /// <summary>
        /// Ska vi logga?
        /// </summary>
        public bool LogWarnings => this.ShouldLog && ShouldLogLevel(LogLevel.Warning);
    }
}
