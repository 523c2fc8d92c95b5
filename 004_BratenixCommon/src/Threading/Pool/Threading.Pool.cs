/*
 * Runs queued callbacks on a fixed set of dedicated threads, all started on the first queued item.
 * Each worker polls the shared queue, sleeping for the dispatch rest while it is empty, and checks
 * the shutdown flag only then, so Dispose lets queued work drain before the threads exit and joins
 * them.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Bratenix.Common.Threading.Pool
{
	public class FixedSizeThreadPool : IThreadPool, IDisposable
	{
		private const int DefaultDispatchRest = 50;
		private readonly int _concurrencyLevel;
		private readonly ConcurrentQueue<WorkItem> _queue = new ConcurrentQueue<WorkItem>();
		private Thread[] _threads;
		private readonly object _startLock = new object();
		private bool _shutdown;
		/// <summary>
		/// Defaults to 50 ms; a new item may wait up to about this long for a sleeping worker.
		/// </summary>
		private readonly TimeSpan _dispatchRest;

		public FixedSizeThreadPool()
			: this(Environment.ProcessorCount)
		{
		}

		public FixedSizeThreadPool(int concurrencyLevel, TimeSpan? dispatchRest = null)
		{
			if (concurrencyLevel <= 0)
				throw new ArgumentOutOfRangeException("concurrencyLevel");

			_concurrencyLevel = concurrencyLevel;
			_dispatchRest = dispatchRest ?? TimeSpan.FromMilliseconds(DefaultDispatchRest);
		}

		public void QueueUserWorkItem(WaitCallback work, object obj)
		{
			var item = new WorkItem(work, obj);
			_queue.Enqueue(item);
			EnsureStarted();
		}

		private void EnsureStarted()
		{
			// Under the lock, so two first callers at once start one thread array between them.
			lock (_startLock)
			{
				if (_threads == null)
				{
					_threads = new Thread[_concurrencyLevel];
					for (int i = 0; i < _threads.Length; i++)
					{
						_threads[i] = new Thread(DispatchLoop);
						_threads[i].Start();
					}
				}
			}
		}

		private void DispatchLoop()
		{
			while (true)
			{
				while (_queue.Count == 0)
				{
					if (_shutdown)
						return;

					Thread.Sleep(_dispatchRest);
				}

				WorkItem item;
				// Another worker may take the item between the count check and here; a failed
				// dequeue just loops.
				if (_queue.TryDequeue(out item))
					item.Invoke();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			_shutdown = true;
			// Nothing was ever queued, so no threads exist to join.
			if (_threads == null)
				return;

			foreach (var thread in _threads)
				thread.Join();
		}

		private struct WorkItem
		{
			private readonly WaitCallback _work;
			private readonly object _obj;

			internal WorkItem(WaitCallback work, object obj)
			{
				_work = work;
				_obj = obj;
			}

			internal void Invoke()
			{
				_work(_obj);
			}
		}
	}
}
