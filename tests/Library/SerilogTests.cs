/*
 * Checks RollingFileLogger, an ILogger that writes to a named file under a directory, both through
 * Log with DirectLogDispatcher and when called directly. Each test uses a fresh temp directory
 * named with a GUID and deletes it afterwards. The tests then assert on the file text: the level
 * tag, the event id in angle brackets, the rendered message with its appended source, and the
 * exception text.
 */
using System;
using System.IO;
using Bratenix.Common.Logging;
using Bratenix.Common.Logging.Dispatchers;
using Bratenix.Common.Logging.Serilog;
using Xunit;

namespace Chaosfunc.Tests.Library
{
    public class SerilogTests
    {
        [Fact]
        public void RollingFileLogger_WritesEventsToTheLogFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), "chaos-serilog-" + Guid.NewGuid());
            using (var log = new Log(new DirectLogDispatcher(new RollingFileLogger(dir, "api.log", LogLevel.Information))))
            {
                var context = log.ForSource("Api");
                context.Debug(1, "syns inte");
                context.Information(42, "Saved {Count}", 3);
                context.Error(43, new InvalidOperationException("trasig"), "Failed");
            }

            // The file is read only after the using block has disposed the Log, which is expected
            // to flush the logger. The directory is removed before the asserts run, so a failing
            // assert still cleans up.
            var text = File.ReadAllText(Path.Combine(dir, "api.log"));
            Directory.Delete(dir, true);
            Assert.Contains("[INF] <42> Saved 3. Source=Api", text);
            Assert.Contains("[ERR] <43> Failed. Source=Api", text);
            Assert.Contains("System.InvalidOperationException: trasig", text);
            Assert.DoesNotContain("syns inte", text);
        }

        [Theory]
        [InlineData(LogLevel.Verbose, LogLevel.Verbose, true)]
        [InlineData(LogLevel.Warning, LogLevel.Information, false)]
        [InlineData(LogLevel.Warning, LogLevel.Warning, true)]
        [InlineData(LogLevel.Fatal, LogLevel.Fatal, true)]
        [InlineData(LogLevel.None, LogLevel.Fatal, false)]
        public void RollingFileLogger_WritesOnlyFromItsLevel(LogLevel minimum, LogLevel level, bool written)
        {
            var dir = Path.Combine(Path.GetTempPath(), "chaos-serilog-" + Guid.NewGuid());
            using (var logger = new RollingFileLogger(dir, "api.log", minimum))
            {
                // IsEnabled must agree with what Write actually puts in the file; with minimum
                // None, even Fatal is expected to be off.
                Assert.Equal(written, logger.IsEnabled(level));
                logger.Write(new LogEvent(level, new LogContext(null, "Api"), 7, "Rad"));
            }

            var file = Path.Combine(dir, "api.log");
            // When nothing was written the file may not exist, so its absence counts as not found.
            var found = File.Exists(file) && File.ReadAllText(file).Contains("<7> Rad");
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Assert.Equal(written, found);
        }
    }
}
