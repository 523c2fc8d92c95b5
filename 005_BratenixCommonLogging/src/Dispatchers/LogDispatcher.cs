/*
 * Holds the logger list that concrete dispatchers read under _loggersLock, and supplies everything
 * except DispatchEvent. Level checks take the read lock, while AddLogger and RemoveLogger take the
 * write lock. Disposal runs once and disposes every logger still in the list, then the lock.
 * Loggers passed in or added are therefore owned by the dispatcher, and removed ones are not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bratenix.Common.Threading;

namespace Bratenix.Common.Logging.Dispatchers
{
    public abstract class LogDispatcher : ILogDispatcher
    {
        protected readonly List<ILogger> _loggers;
        /// <summary>
        /// NoRecursion: code that holds this lock must not call IsEnabled, AddLogger or
        /// RemoveLogger on the same dispatcher, or the lock throws.
        /// </summary>
        protected readonly ReaderWriterLockSlim _loggersLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private bool _disposed;

        protected LogDispatcher(ILogger logger)
        {
            _loggers = new List<ILogger> { logger };
        }

        protected LogDispatcher(ICollection<ILogger> loggers)
        {
            _loggers = new List<ILogger>(loggers);
        }

        public virtual void Dispose()
        {
            if (!_disposed)
            {
                {
                    try
                    {
                        Dispose(true);
                    }
                    finally
                    {
                        // The flag is set even if Dispose(true) throws, so a second Dispose call
                        // does not retry.
                        _disposed = true;
                    }
                }
            }
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var logger in _loggers)
                {
                    logger.Dispose();
                }
                _loggersLock.Dispose();
            }
        }

        public virtual bool IsEnabled(LogLevel level)
        {
            using (DisposableLock.CreateRead(_loggersLock))
            {
                // True if at least one logger accepts the level; an empty list gives false.
                return _loggers.Any(l => l.IsEnabled(level));
            }
        }

        public virtual void AddLogger(ILogger logger)
        {
            using (DisposableLock.CreateWrite(_loggersLock))
            {
                _loggers.Add(logger);
            }
        }

        /// <summary>
        /// Removes a logger
        /// </summary>
        /// <returns>True if logger was found and removed, otherwise false.</returns>
        public virtual bool RemoveLogger(ILogger logger)
        {
            using (DisposableLock.CreateWrite(_loggersLock))
            {
                // List.Remove drops only the first equal entry, so a logger added twice needs two
                // calls.
                return _loggers.Remove(logger);
            }
        }

        public abstract void DispatchEvent(ILogEvent logEvent);
    }
}
