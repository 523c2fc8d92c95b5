using Serilog.Events;

namespace Bratenix.Common.Logging.Serilog.Extensions {

    public static class LogLevelExtension {

        /// <summary>
        /// Fatal, None and any unlisted value all map to Fatal.
        /// </summary>
        public static LogEventLevel AsSerilogLevel(this LogLevel level) {
            switch (level) {
                case LogLevel.Debug:
                    return LogEventLevel.Debug;

                case LogLevel.Error:
                    return LogEventLevel.Error;

                case LogLevel.Information:
                    return LogEventLevel.Information;

                case LogLevel.Verbose:
                    return LogEventLevel.Verbose;

                case LogLevel.Warning:
                    return LogEventLevel.Warning;

                default:
                    // For None this means IsEnabled(None) would ask about Fatal, but a logger built
                    // with None has no Serilog logger and returns false first.
                    return LogEventLevel.Fatal;
            }
        }
    }
}
