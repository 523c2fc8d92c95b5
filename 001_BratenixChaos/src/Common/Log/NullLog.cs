/*
 * Implements ILog with empty bodies, so every message passed in is discarded.
 */
using System;

namespace Bratenix.Chaos.Common.Log
{
    public class NullLog : ILog
    {
        public void LogError(string message, Exception ex)
        {
        }

        public void LogMessage(string message)
        {
        }

        public void LogWarning(string message)
        {
        }
    }
}
