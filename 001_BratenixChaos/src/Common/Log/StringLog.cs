/*
 * In-memory logger that builds a timestamped, semicolon-separated text in a StringBuilder and
 * counts entries per level. ToString returns the text plus a closing summary line with the error
 * and warning counts.
 */
using System;
using System.Text;

namespace Bratenix.Chaos.Common.Log
{
    public class StringLog : ILog
    {
        private readonly StringBuilder _log = new StringBuilder();
        /// <summary>
        /// One counter per level, indexed by the numeric LogLevel from 0 (Verbose) to 5 (Fatal).
        /// </summary>
        private long[] _entriesCount = new long[6];

        public StringLog()
        {
        }

        public StringLog(string header)
        {
            if (header != null) this.LogMessage(header);
        }

        private void LogEntry(string message, LogLevel level)
        {
            _entriesCount[(ushort)level]++;
            _log.AppendLine(this.GetEntryString(message, level));
        }

        /// <summary>
        /// Swedish labels for Error, Information and Warning; other levels fall back to the enum
        /// name.
        /// </summary>
        private string LevelToString(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Error:
                    return "Fel";
                case LogLevel.Information:
                    return "Information";
                case LogLevel.Warning:
                    return "Varning";

                default:
                    return level.ToString();
            }
        }

        private string GetEntryString(string message, LogLevel level)
        {
            return DateTime.UtcNow.ToString("o") + ";" + LevelToString(level) + ";" + message;
        }

        public void LogError(string message, Exception ex)
        {
            LogEntry(ex == null ? message : message + ": " + ex.Message, LogLevel.Error);
        }

        public void LogWarning(string message)
        {
            LogEntry(message, LogLevel.Warning);
        }

        public void LogMessage(string message)
        {
            LogEntry(message, LogLevel.Information);
        }

        public override string ToString()
        {
            // The summary is built at call time: two errors and one warning give "2 fel, 1
            // varningar", labelled as Information. It is neither counted nor stored in the text.
            return _log + GetEntryString($"{_entriesCount[(ushort)LogLevel.Error]} fel, {_entriesCount[(ushort)LogLevel.Warning]} varningar", LogLevel.Information);
        }
    }
}
