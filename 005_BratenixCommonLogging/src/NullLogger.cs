/*
 * Accepts no level and discards events, so dispatchers that filter on IsEnabled never call its
 * Write.
 */
namespace Bratenix.Common.Logging
{
    public sealed class NullLogger : ILogger
    {
        public bool IsEnabled(LogLevel level)
        {
            return false;
        }

        public void Write(ILogEvent logEvent)
        {
            
        }

        public void Dispose()
        {
            
        }
    }
}
