/*
 * Checks the general-purpose library: caches, a circuit breaker's state changes, counters, URI and
 * dictionary extensions, JSON helpers, SQL wildcard conversion, lock wrappers and a fixed-size
 * thread pool. Counter tests pass a clock delegate, so a period is advanced by changing a local
 * DateTime instead of sleeping; the cache and breaker tests wait in real time. The thread-pool
 * test ends with a hundred rounds in which two threads queue onto a new one-worker pool at the
 * same moment, coordinated by spin flags and two semaphores.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Bratenix.Common;
using Bratenix.Common.Cache;
using Bratenix.Common.CircuitBreakers;
using Bratenix.Common.Counters;
using Bratenix.Common.Extensions;
using Bratenix.Common.Serialization.Json;
using Bratenix.Common.ServiceClient.CircuitBreakers;
using Bratenix.Common.Sql;
using Bratenix.Common.Threading;
using Bratenix.Common.Threading.Pool;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Chaosfunc.Tests.Library
{
    public class CommonTests
    {
        [Fact]
        public void MemoryObjectCache_DropsItemsAfterTheirLifetime()
        {
            // Lifetime 100 ms: the second GetOrAdd returns the cached a without calling its
            // factory, and after 250 ms the entry is gone, Count is 0 and new factories take
            // effect.
            var cache = new MemoryObjectCache<int, string>(TimeSpan.FromMilliseconds(100));
            Assert.Equal("a", cache.GetOrAdd(1, () => "a"));
            Assert.Equal("a", cache.GetOrAdd(1, () => "b"));
            Thread.Sleep(250);

            Assert.Null(cache.Get(1));
            Assert.Equal(0, cache.Count());
            Assert.Equal("c", cache.GetOrAdd(1, () => "c"));
            // AddOrUpdate replaces c and returns the new value.
            Assert.Equal("d", cache.AddOrUpdate(1, () => "d"));
        }

        [Fact]
        public void MemoryObjectCache_DefaultLifetimeNeverExpires()
        {
            // Without a lifetime the entry stays readable.
            var cache = new MemoryObjectCache<int, string>();
            cache.AddOrUpdate(1, () => "a");
            Assert.Equal("a", cache.Get(1));
        }

        [Fact]
        public void MultiObjectLookup_KeepsOneTablePerType()
        {
            // A string and a Uri are both reachable under key 1, each in its own type's table;
            // clearing the string table leaves the Uri table's single entry.
            var lookup = new MultiObjectLookup();
            lookup.AddOrUpdate(1, () => "text");
            lookup.AddOrUpdate(new Uri("http://h/1"), u => 1);

            Assert.Equal("text", lookup.GetOrAdd(1, () => "annat"));
            Assert.Equal(new Uri("http://h/1"), lookup.Get<Uri>(1));
            lookup.Clear<string>();
            Assert.Null(lookup.Get<string>(1));
            Assert.Equal(1, lookup.Count<Uri>());
        }

        [Fact]
        public void CircuitBreaker_OpensAfterThresholdAndHalfOpensAfterReset()
        {
            using (var breaker = new TripBreaker())
            {
                // Five trips leave the breaker Closed; the sixth, with a 50 ms reset timeout,
                // opens it.
                for (int i = 0; i < 5; i++) breaker.Fail(TimeSpan.FromMinutes(1));
                Assert.Equal(CircuitBreakerState.Closed, breaker.State.State);

                breaker.Fail(TimeSpan.FromMilliseconds(50));
                Assert.False(breaker.State.AllowExecute);
                breaker.Fail(TimeSpan.FromMinutes(1)); // already open: neither counted nor re-timed
                // The State counter reads 6 here and 7 after the move to HalfOpen; the ignored
                // trip leaves it unchanged.
                Assert.Equal(6, breaker.Counters.State.Value);

                // Polls every 10 ms and gives up after 3 s, so a breaker that never half-opens
                // fails the assert instead of hanging.
                var watch = Stopwatch.StartNew();
                while (breaker.State.State == CircuitBreakerState.Open && watch.ElapsedMilliseconds < 3000) Thread.Sleep(10);
                Assert.Equal(CircuitBreakerState.HalfOpen, breaker.State.State);
                Assert.Equal(7, breaker.Counters.State.Value);
            }
        }

        /// <summary>
        /// Exposes the protected Trip so the test can force failures with a chosen reset timeout.
        /// </summary>
        private class TripBreaker : HttpClientCircuitBreaker
        {
            public TripBreaker() : base("trip", null, new CounterCollection(), 1) { }

            public void Fail(TimeSpan resetTimeout) => Trip(resetTimeout);
        }

        [Fact]
        public void CounterCollection_KeepsOneCounterPerName()
        {
            var now = new DateTime(2024, 1, 1);
            var counters = new CounterCollection();
            // Get creates a counter on first use and returns the same one by name: 4 minus 1
            // leaves 3.
            var calls = counters.Get<ValueCounter>("calls");
            calls.IncrementBy(4);
            calls.Decrement();
            // Within one period 10 and 20 are added and 30 is set; once the clock moves 1 s the
            // average of the three is 20.
            var average = counters.Get<AverageCounter>("avg", TimeSpan.FromSeconds(1), () => now);
            average.IncrementBy(10);
            average.IncrementBy(20);
            average.Set(30);
            now = now.AddSeconds(1);

            Assert.Same(calls, counters.Get<ValueCounter>("calls"));
            Assert.Equal(3, calls.Value);
            Assert.Equal(20, average.Value);
            Assert.Equal("Average per 1 Second", average.Unit);
            // A name already held by a ValueCounter cannot be asked for as a RateCounter.
            Assert.Throws<ArgumentException>(() => counters.Get<RateCounter>("calls"));
        }

        [Theory]
        [InlineData(500, 0)]
        [InlineData(1000, 3)]
        [InlineData(2500, 0)]
        public void RateCounter_ShowsTheLastFinishedPeriod(int elapsedMs, long expected)
        {
            // Three counts land in the first second: at 500 ms no period has finished (0), at 1000
            // ms the first shows 3, and at 2500 ms the last finished period, 1 to 2 s, had none
            // (0).
            var now = new DateTime(2024, 1, 1);
            var rate = new CounterCollection().Get<RateCounter>("rate", TimeSpan.FromSeconds(1), () => now);
            rate.Increment();
            rate.IncrementBy(2);
            now = now.AddMilliseconds(elapsedMs);
            Assert.Equal(expected, rate.Value);
        }

        [Fact]
        public void UriAndDictionaryExtensions_CombineAddQueryAndGroup()
        {
            // Combine joins segments with single slashes whatever slashes they carry.
            var uri = new Uri("http://h/api/").Combine("/items/", "7");
            Assert.Equal("http://h/api/items/7", uri.AbsoluteUri);
            Assert.Equal("http://h/api/x/y", new Uri("http://h/api").Combine(new Uri("x/y", UriKind.Relative)).AbsoluteUri);
            Assert.Equal("http://h/api/items/7?q=a%20b", uri.AddQuery("q=" + "a b".UrlEncode()).AbsoluteUri);
            // AddQuery replaces an existing query rather than appending, and an empty query leaves
            // the URI equal.
            Assert.Equal("http://h/a?y=2", new Uri("http://h/a?x=1").AddQuery("y=2").AbsoluteUri);
            Assert.Equal(uri, uri.AddQuery(""));

            // AsDictionary groups values by key in their original order; a null source gives null.
            var grouped = new[] { Pair("a", 1), Pair("b", 2), Pair("a", 3) }.AsDictionary();
            Assert.Equal(new[] { 1, 3 }, grouped["a"]);
            Assert.Equal(new[] { 2 }, grouped["b"]);
            Assert.Null(((IEnumerable<KeyValuePair<string, int>>)null).AsDictionary());
        }

        private static KeyValuePair<string, int> Pair(string key, int value) => new KeyValuePair<string, int>(key, value);

        [Fact]
        public void NJson_WritesUtcDatesKeepsDateTextAndCreatesChosenTypes()
        {
            // UTC dates are written in ISO form ending in Z, and untyped deserialization keeps
            // that text as a string token, not a date.
            var json = new { When = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc) }.SerializeObject();
            Assert.Equal("{\"When\":\"2024-05-01T12:00:00Z\"}", json);
            Assert.Equal(JTokenType.String, ((JObject)NJson.DeserializeObject(json))["When"].Type);

            // Create picks the concrete type from the JObject before it is filled; a null element
            // stays null.
            var shapes = NJson.DeserializeObject<List<Shape>>("[{\"Radius\":2},{\"Side\":3},null]", new ShapeConverter());
            Assert.Equal(2, Assert.IsType<Circle>(shapes[0]).Radius);
            Assert.Equal(3, Assert.IsType<Square>(shapes[1]).Side);
            Assert.Null(shapes[2]);
        }

        public abstract class Shape { }
        public class Circle : Shape { public int Radius; }
        public class Square : Shape { public int Side; }

        private class ShapeConverter : JsonCreationConverter<Shape>
        {
            /// <summary>
            /// The presence of Radius alone decides Circle; anything else becomes Square.
            /// </summary>
            protected override Shape Create(Type objectType, JObject jObject) => jObject["Radius"] != null ? new Circle() : (Shape)new Square();
        }

        [Theory]
        [InlineData("abc", "*", "%*abc*%")]
        [InlineData("abc%", "*", "%*abc%")]
        [InlineData("%abc", "*", "%abc*%")]
        [InlineData("_abc", "", "_abc%")]
        [InlineData("%abc_", "*", "%abc_")]
        [InlineData("", "*", "")]
        public void SqlConverter_AddsWildcardsOnOpenSides(string expression, string searchWord, string expected)
        {
            // Rows: % and the search word are added on each side not already starting or ending
            // with % or _, so "abc%" becomes "%*abc%", "_abc" with an empty word becomes "_abc%",
            // and empty input stays empty.
            Assert.Equal(expected, SqlConverter.ConvertToSqlExpression(expression, searchWord));
        }

        [Fact]
        public void DisposableLock_HoldsTheLockForItsScope()
        {
            var rw = new ReaderWriterLockSlim();
            // Disposing the inner write scope releases only the write lock; the upgradeable read
            // stays held until the outer scope ends.
            using (DisposableLock.CreateUpgradableRead(rw))
            {
                using (DisposableLock.CreateWrite(rw))
                    Assert.True(rw.IsWriteLockHeld);
                Assert.False(rw.IsWriteLockHeld);
                Assert.True(rw.IsUpgradeableReadLockHeld);
            }

            // A held read lock makes a writer on another thread fail at once; the probe runs there
            // because this thread holds the read lock.
            var read = DisposableLock.CreateRead(rw);
            Assert.False(OnOtherThread(() => rw.TryEnterWriteLock(0)));
            read.Dispose();
            // A second Dispose releases nothing more: the read count stays 0 and a writer can then
            // enter.
            read.Dispose();
            Assert.Equal(0, rw.CurrentReadCount);
            Assert.True(OnOtherThread(() => { var ok = rw.TryEnterWriteLock(0); if (ok) rw.ExitWriteLock(); return ok; }));
        }

        /// <summary>
        /// Runs work on a new thread and reads result only after Join, so the write is visible.
        /// </summary>
        private static bool OnOtherThread(Func<bool> work)
        {
            var result = false;
            var thread = new Thread(() => result = work());
            thread.Start();
            thread.Join();
            return result;
        }

        [Fact]
        public void FixedSizeThreadPool_RunsAllQueuedWorkOnItsOwnThreads()
        {
            int sum = 0;
            var threads = new ConcurrentDictionary<int, bool>();
            // Two workers take items 0 to 19, whose sum is 190; the asserts after the using block
            // rely on Dispose finishing queued work.
            using (var pool = new FixedSizeThreadPool(2, TimeSpan.FromMilliseconds(5)))
            {
                for (int i = 0; i < 20; i++)
                    pool.QueueUserWorkItem(o => { threads[Thread.CurrentThread.ManagedThreadId] = true; Interlocked.Add(ref sum, (int)o); }, i);
            }

            Assert.Equal(190, sum);
            Assert.InRange(threads.Count, 1, 2);
            // Items run on the pool's threads, at most two of them, and never on the calling
            // thread.
            Assert.False(threads.ContainsKey(Thread.CurrentThread.ManagedThreadId));

            // Rounds in which a second thread queues at the same moment as this one on a fresh
            // one-worker pool: every item runs on that single worker and no call fails.
            FixedSizeThreadPool fresh = null;
            // waiting tells this thread the other has reached round r, go releases both, and
            // doubled counts rounds in which more than one worker ran items.
            int go = 0, waiting = 0, doubled = 0;
            var workers = new ConcurrentDictionary<int, bool>();
            var errors = new ConcurrentQueue<Exception>();
            Action queue = () =>
            {
                // Exceptions from queueing are collected rather than thrown, since an unhandled
                // one on the other thread would end the process.
                try { fresh.QueueUserWorkItem(o => { workers[Thread.CurrentThread.ManagedThreadId] = true; Thread.Sleep(2); }, null); }
                catch (Exception e) { errors.Enqueue(e); }
            };
            using (var ready = new SemaphoreSlim(0))
            using (var queued = new SemaphoreSlim(0))
            {
                var other = new Thread(() =>
                {
                    // Each round waits for ready, announces r, spins until go equals r, queues,
                    // then signals queued so the pool is not disposed before it has queued.
                    for (int r = 1; r <= 100; r++) { ready.Wait(); Volatile.Write(ref waiting, r); while (Volatile.Read(ref go) != r) { } queue(); queued.Release(); }
                });
                other.Start();
                for (int r = 1; r <= 100; r++)
                {
                    workers.Clear();
                    // A new pool each round with one worker and a 1 ms timeout, assigned before
                    // ready is released so the other thread queues onto this round's pool.
                    fresh = new FixedSizeThreadPool(1, TimeSpan.FromMilliseconds(1));
                    ready.Release();
                    while (Volatile.Read(ref waiting) != r) { }
                    Volatile.Write(ref go, r);
                    queue();
                    queued.Wait();
                    // Errors from Dispose are collected too, so one failing round does not stop
                    // the loop.
                    try { fresh.Dispose(); } catch (Exception e) { errors.Enqueue(e); }
                    if (workers.Count > 1) doubled++;
                }
                other.Join();
            }
            Assert.Empty(errors);
            Assert.Equal(0, doubled);
        }
    }
}
