/*
 * Logging contract with methods for errors, warnings and informational messages.
 */
using System;

namespace Bratenix.Chaos.Common.Log
{
    public interface ILog
    {
        void LogError(string message, Exception ex);

        void LogWarning(string message);

        void LogMessage(string message);
    }
}
