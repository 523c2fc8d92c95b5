using Serilog;

namespace Bratenix.Common.Logging.Serilog.Extensions {

    public static class LoggerConfigurationExtension {

        /// <summary>
        /// Maps the application level to Serilog's minimum level; None or an unknown value leaves
        /// Serilog's default minimum.
        /// </summary>
        public static LoggerConfiguration Level(this LoggerConfiguration config, LogLevel level) {
            switch (level) {
                case LogLevel.Debug:
                    return config.MinimumLevel.Debug();

                case LogLevel.Error:
                    return config.MinimumLevel.Error();

                case LogLevel.Fatal:
                    return config.MinimumLevel.Fatal();

                case LogLevel.Information:
                    return config.MinimumLevel.Information();

                case LogLevel.Verbose:
                    return config.MinimumLevel.Verbose();

                case LogLevel.Warning:
                    return config.MinimumLevel.Warning();

                // The constructor never reaches this case with None, because it returns before
                // building the configuration.
                default:
                    return config;
            }
        }
    }
}
