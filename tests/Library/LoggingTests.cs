/*
 * Exercises the logging pipeline. A Log wraps a dispatcher, and ForSource yields a context that
 * appends Source, plus ContextId when one is given, to each message template and its property
 * values. The dispatcher then hands enabled events to ILogger sinks. ListLogger is the sink in
 * every test: it records events under a lock, can be made to throw, and notes disposal so tests
 * can check that disposing the Log reaches the sinks. The tests cover direct and background
 * dispatch, chained sources and how write failures surface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bratenix.Common.Logging;
using Bratenix.Common.Logging.Dispatchers;
using Bratenix.Common.Logging.Exceptions;
using Xunit;

namespace Chaosfunc.Tests.Library
{
    public class LoggingTests
    {
        [Fact]
        public void DirectDispatcher_WritesEnabledEventsWithSourceAndContextId()
        {
            // The sink's threshold is Information, so the Debug call below is expected to be
            // filtered out, leaving two of the three events.
            var sink = new ListLogger(LogLevel.Information);
            using (var log = new Log(new DirectLogDispatcher(sink)))
            {
                var context = log.ForSource("Api", "c1");
                context.Debug(1, "syns inte");
                context.Information(10, "Saved {Count}", 3);
                context.Error(11, new InvalidOperationException("trasig"), "Failed.");
            }

            Assert.Equal(2, sink.Events.Count);
            var saved = sink.Events[0];
            Assert.Equal(LogLevel.Information, saved.LogLevel);
            Assert.Equal("10", saved.EventId);
            // The context appends its Source and ContextId placeholders after the caller's
            // template, and their values follow the caller's own argument in PropertyValues,
            // giving 3, "Api", "c1".
            Assert.Equal("Saved {Count}. Source={Source},ContextId={ContextId}", saved.Message);
            Assert.Equal(new object[] { 3, "Api", "c1" }, saved.PropertyValues);
            Assert.Equal("Failed. Source={Source},ContextId={ContextId}", sink.Events[1].Message);
            Assert.Equal("trasig", sink.Events[1].Exception.Message);
            // Leaving the using block disposed the Log, which is expected to dispose the sink
            // through the dispatcher.
            Assert.True(sink.Disposed);
        }

        [Fact]
        public void BackgroundDispatcher_WritesEveryEventInOrderByDispose()
        {
            var sink = new ListLogger(LogLevel.Verbose);
            var log = new Log(new BackgroundLogDispatcher(new List<ILogger> { sink }));
            var context = log.ForSource(typeof(LoggingTests));
            // Fifty events are queued on the background dispatcher, and the check after Dispose
            // expects all of them in order, so Dispose must drain the queue before it returns.
            for (int i = 0; i < 50; i++) context.Verbose(i, "Steg {Step}", i);
            log.Dispose();

            Assert.Equal(Enumerable.Range(0, 50).Select(i => i.ToString()), sink.Events.Select(e => e.EventId));
            // A Type source is recorded by its full name.
            Assert.Equal(typeof(LoggingTests).FullName, sink.Events[0].Context.Source);
            Assert.True(sink.Disposed);
        }

        [Fact]
        public void ForSource_ChainsSourcesAndDropsContextId()
        {
            var sink = new ListLogger(LogLevel.Verbose);
            var log = new Log(new DirectLogDispatcher(sink));
            // The second ForSource joins both sources with an arrow. Given no context id, it
            // leaves ContextId null, so only the Source placeholder is appended.
            var child = log.ForSource("A", "c1").ForSource("B");
            child.Warning(1, "Klar.");

            Assert.Equal("A->B", child.Source);
            Assert.Null(child.ContextId);
            Assert.Equal("Klar. Source={Source}", sink.Events[0].Message);
            Assert.Equal(new object[] { "A->B" }, sink.Events[0].PropertyValues);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DirectDispatcher_TriesEveryLoggerAndThrowsOnlyWhenAsked(bool throwOnFail)
        {
            var broken = new ListLogger(LogLevel.Verbose) { Broken = true };
            var sink = new ListLogger(LogLevel.Verbose);
            var context = new Log(new DirectLogDispatcher(new List<ILogger> { broken, sink }, throwOnFail)).ForSource("A");

            // The first logger throws on Write, yet the second must still receive the event. The
            // failure surfaces as WriteToLogFailedException only when throwOnFail is set.
            var error = Record.Exception(() => context.Information(1, "Hej"));

            Assert.Single(sink.Events);
            if (throwOnFail) Assert.IsType<WriteToLogFailedException>(error);
            else Assert.Null(error);
        }

        private class ListLogger : ILogger
        {
            private readonly LogLevel _level;
            public readonly List<ILogEvent> Events = new List<ILogEvent>();
            public bool Broken;
            public bool Disposed;

            public ListLogger(LogLevel level) { _level = level; }

            /// <summary>
            /// Events at or above the configured level are enabled, following LogLevel's numeric
            /// order.
            /// </summary>
            public bool IsEnabled(LogLevel level) => level >= _level;

            public void Write(ILogEvent logEvent)
            {
                if (Broken) throw new InvalidOperationException("trasig logg");
                // Locking keeps adds from concurrent dispatch threads from interleaving on the
                // list.
                lock (Events) Events.Add(logEvent);
            }

            public void Dispose() { Disposed = true; }
        }
    }
}
