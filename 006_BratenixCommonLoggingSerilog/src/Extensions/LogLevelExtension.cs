using Serilog.Events;

namespace Bratenix.Common.Logging.Serilog.Extensions {

    public static class LogLevelExtension {

        /// <summary>
        /// Fatal, Off and any unlisted value all map to Fatal.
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
                    // For Off this means IsEnabled(Off) would ask about Fatal, but a logger built
                    // with Off has no Serilog logger and returns false first.
                    return LogEventLevel.Fatal;
            }
        }
    }
}
