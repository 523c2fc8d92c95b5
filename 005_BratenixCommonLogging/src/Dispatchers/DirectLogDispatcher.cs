/*
 * Writes each event synchronously on the caller's thread to every logger enabled for its level,
 * holding the loggers read lock for the whole pass. Logger failures are swallowed unless
 * throwExceptionOnWriteFail was set. In that case every logger is still tried, and all the
 * failures are rethrown together in one exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Bratenix.Common.Logging.Exceptions;
using Bratenix.Common.Threading;

namespace Bratenix.Common.Logging.Dispatchers
{
    /// <summary>
    /// Provides log dispatching somewhat immediately. Ideal for hard real-time contexts.
    /// Constrained only by the capabilities of the Bratenix.Common.Logging.ILogger methods.
    /// See Bratenix.Common.Logging.ILogDispatcher for method reference
    /// </summary>
    public class DirectLogDispatcher : LogDispatcher
    {
        private readonly bool _throwExceptionOnWriteFail;

        public DirectLogDispatcher(ILogger logger, bool throwExceptionOnWriteFail = false)
            : base(logger)
        {
            _throwExceptionOnWriteFail = throwExceptionOnWriteFail;
        }

        public DirectLogDispatcher(ICollection<ILogger> loggers, bool throwExceptionOnWriteFail = false)
            : base(loggers)
        {
            _throwExceptionOnWriteFail = throwExceptionOnWriteFail;
        }

        public override void DispatchEvent(ILogEvent logEvent)
        {
            using (DisposableLock.CreateRead(_loggersLock))
            {
                var exceptions = new Collection<Exception>();
                foreach (var logger in _loggers.Where(l => l.IsEnabled(logEvent.LogLevel)))
                {
                    try
                    {
                        logger.Write(logEvent);
                    }
                    catch (Exception loggerException)
                    {
                        // With the flag off the list stays empty and nothing is thrown, and a
                        // failing logger never stops the later ones.
                        if (_throwExceptionOnWriteFail) exceptions.Add(loggerException);
                    }
                }
                // The throw leaves the using block, so the read lock's disposal runs as the
                // exception propagates.
                if (exceptions.Count > 0)
                    throw new WriteToLogFailedException("There was an exception writing to at least one of the loggers", exceptions);
            }
        }
    }
}
