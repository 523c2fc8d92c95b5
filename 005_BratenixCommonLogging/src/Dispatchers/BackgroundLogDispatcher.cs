/*
 * Queues log events on the caller's thread and writes them to the enabled loggers from one
 * background thread. DispatchEvent enqueues the event and starts the thread on first use. The
 * thread drains the queue about every 10 ms until Dispose sets the stop flag, joins the thread and
 * writes whatever is left.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bratenix.Common.Threading;

namespace Bratenix.Common.Logging.Dispatchers
{
    /// <summary>
    /// Provides log dispatching in a separate thread. This dispatcher suitable for soft real-time logging.
    /// Constrained only by the capabilities of the Bratenix.Common.Logging.ILogger methods.
    /// See Bratenix.Common.Logging.ILogDispatcher for method reference
    /// </summary>
    public class BackgroundLogDispatcher : LogDispatcher
    {
        private readonly ConcurrentQueue<ILogEvent> _logEventQueue = new ConcurrentQueue<ILogEvent>();
        private readonly Thread _loggingThread;
        /// <summary>
        /// Set only by Dispose. DispatchLoop checks it once per pass, so the thread finishes its
        /// current drain before it stops.
        /// </summary>
        private bool _shutdown;
        /// <summary>
        /// Static, so one lock guards the thread start for every instance of this class.
        /// </summary>
        private static readonly ReaderWriterLockSlim _threadLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public BackgroundLogDispatcher(ILogger logger)
            : base(logger)
        {
            _loggingThread = new Thread(DispatchLoop) { IsBackground = true };
        }

        public BackgroundLogDispatcher(ICollection<ILogger> loggers)
            : base(loggers)
        {
            _loggingThread = new Thread(DispatchLoop) { IsBackground = true };
        }

        private void DispatchLoop()
        {
            while(!_shutdown)
            {
                ProcessQueue();
                // Polling interval: a newly queued event waits up to about 10 ms before the next
                // drain begins.
                Thread.Sleep(10);
            }
        }

        private void ProcessQueue()
        {
            ILogEvent logEvent;
            while(_logEventQueue.TryDequeue(out logEvent))
            {
                // The read lock is taken per event, so AddLogger or RemoveLogger can take effect
                // between two events of the same drain.
                using (DisposableLock.CreateRead(_loggersLock))
                {
                    foreach (var logger in _loggers.Where(l => l.IsEnabled(logEvent.LogLevel)))
                    {
                        try
                        {
                            logger.Write(logEvent);
                        }
                        catch
                        {
                            // We squelch exceptions here as there is nothing we can do about them here.
                        }
                    }
                }   
            }
        }

        public override void DispatchEvent(ILogEvent logEvent)
        {
            _logEventQueue.Enqueue(logEvent);
            // The upgradeable read lets callers check IsAlive while only one of them moves to the
            // write lock and starts the thread.
            using (DisposableLock.CreateUpgradableRead(_threadLock))
            {
                if (!_loggingThread.IsAlive)
                {
                    using (DisposableLock.CreateWrite(_threadLock))
                    {
                        _loggingThread.Start();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_loggingThread.IsAlive)
                {
                    _shutdown = true;
                    _loggingThread.Join();
                }
                // Events queued after the last drain, or before the thread ever started, are
                // written here on the disposing thread, before base disposal disposes the loggers.
                if (_logEventQueue.Count > 0) ProcessQueue();
            }
            base.Dispose(disposing);
        }
    }
}
