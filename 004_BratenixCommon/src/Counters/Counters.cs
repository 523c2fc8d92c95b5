/*
 * Provides named, thread-safe counters: plain values, per-period totals (RateCounter) and
 * per-period averages (AverageCounter). RateCounter gathers updates into a pending value and, when
 * a read or update finds the period over, publishes that total as the readable value;
 * AverageCounter also counts updates and divides by that count. CounterCollection creates each
 * counter on the first request for its name and returns that instance afterwards. SampleAllAsync
 * runs SampleAsync for each name, which does nothing unless overridden.
 */
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Bratenix.Common.Extensions;
using System;
using System.Linq;
using System.Threading;

namespace Bratenix.Common.Counters
{
	public class CounterCollection
	{
		public CounterCollection()
		{
			Counters = new ConcurrentDictionary<string, ICounter>();
		}

		protected ConcurrentDictionary<string, ICounter> Counters { get; private set; }

		public ICounter Get<T>(string name) where T : ICounter
		{
			return Get<T>(name, String.Empty);
		}

		/// <summary>
		/// With only a unit, averages default to a 5-minute period and rates to 1 second; an empty
		/// unit becomes "Value" for ValueCounter, while averages and rates keep it empty, because
		/// descriptive units are built only in the overload that takes a period without a unit.
		/// </summary>
		public ICounter Get<T>(string name, string unit) where T : ICounter
		{
			if (typeof(T) == typeof(AverageCounter))
			{
				return Get<AverageCounter>(name, unit, TimeSpan.FromMinutes(5));
			}
			if (typeof(T) == typeof(RateCounter))
			{
				return Get<RateCounter>(name, unit, TimeSpan.FromSeconds(1));
			}
			if (typeof(T) == typeof(ValueCounter))
			{
				if (String.IsNullOrEmpty(unit))
				{
					unit = "Value";
				}
				return Get<ValueCounter>(name, n => new ValueCounter(n, unit));
			}

			throw new ArgumentException("Given type is not supported");
		}

		public ICounter Get<T>(string name, TimeSpan period) where T : ICounter
		{
			return Get<T>(name, period, () => DateTime.UtcNow);
		}

		public ICounter Get<T>(string name, string unit, TimeSpan period) where T : ICounter
		{
			return Get<T>(name, unit, period, () => DateTime.UtcNow);
		}

		public ICounter Get<T>(string name, TimeSpan period, Func<DateTime> timeProvider) where T : ICounter
		{
			string unit = null;
			// Example: AverageCounter over 5 minutes gets "Average per 5 Minutes"; any other type
			// keeps unit null and the next call throws.
			if (typeof(T) == typeof(AverageCounter))
			{
				unit = String.Format("Average per {0}", period.AsString());
			}
			if (typeof(T) == typeof(RateCounter))
			{
				unit = String.Format("Rate per {0}", period.AsString());
			}
			return Get<T>(name, unit, period, timeProvider);
		}

		public ICounter Get<T>(string name, string unit, TimeSpan period, Func<DateTime> timeProvider) where T : ICounter
		{
			if (typeof(T) == typeof(AverageCounter))
			{
				return Get<AverageCounter>(name, n => new AverageCounter(n, unit, period, timeProvider));
			}
			if (typeof(T) == typeof(RateCounter))
			{
				return Get<RateCounter>(name, n => new RateCounter(n, unit, period, timeProvider));
			}

			throw new ArgumentException("Given type is not supported");
		}

		public virtual Task SampleAllAsync()
		{
			// Keys are copied first, so counters added during sampling wait for the next call.
			var names = Counters.Keys.ToList();
			var tasks = new Task[names.Count];
			for (int i = 0; i < names.Count; i++)
			{
				tasks[i] = SampleAsync(names[i]);
			}
			return Task.WhenAll(tasks);
		}

		protected virtual async Task SampleAsync(string name)
		{
		}

		private ICounter Get<T>(string name, Func<string, ICounter> counterFactory) where T : ICounter
		{
			// The factory runs only for a new name; an existing counter comes back with its
			// original unit and period whatever this call asked for. The type check is exact, so
			// requesting RateCounter for a name holding an AverageCounter throws despite the
			// inheritance.
			var counter = Counters.GetOrAdd(name, counterFactory);

			if (counter.GetType() != typeof(T))
			{
				throw new ArgumentException(String.Format("A counter already exist with that name ({0}) but a different type ({1}) than the requested ({2})", name, counter.GetType().Name, typeof(T).Name));
			}

			return counter;
		}
	}

	/// <summary>
	/// Every update counts as one sample regardless of sign or size. Example: IncrementBy(10),
	/// IncrementBy(20) and Increment() in one period read as 31 / 3 = 10 in the next, by integer
	/// division; a period with no samples reads 0.
	/// </summary>
	public class AverageCounter : RateCounter
	{
		private long _nextCount;
		private long _count;

		internal AverageCounter(string name, string unit, TimeSpan period, Func<DateTime> timeProvider)
			: base(name, unit, period, timeProvider)
		{
		}

		public override long Value
		{
			get
			{
				AdjustPeriod();
				return _count == 0 ? 0 : base.Value / _count;
			}
		}

		public override long Set(long value)
		{
			// Set adds a sample rather than replacing the running total.
			return IncrementBy(value);
		}

		public override long Increment()
		{
			Interlocked.Increment(ref _nextCount);
			return base.Increment();
		}

		public override long IncrementBy(long value)
		{
			Interlocked.Increment(ref _nextCount);
			return base.IncrementBy(value);
		}

		public override long Decrement()
		{
			Interlocked.Increment(ref _nextCount);
			return base.Decrement();
		}

		public override long DecrementBy(long value)
		{
			Interlocked.Increment(ref _nextCount);
			return base.DecrementBy(value);
		}

		protected override void DoAdjustPeriod(DateTime now)
		{
			base.DoAdjustPeriod(now);
			// The pending count is taken and zeroed in one step, like the pending total.
			Interlocked.Exchange(ref _count, Interlocked.Exchange(ref _nextCount, 0));
		}
	}

	/// <summary>
	/// Value is the total gathered in the last completed period, not the running one. Updates
	/// return the new pending value, except Set, which replaces it and returns the old one.
	/// </summary>
	public class RateCounter : ValueCounter
	{
		private long _nextValue;
		private DateTime _valuePeriod;
		private DateTime _nextPeriod;
		private readonly TimeSpan _period;
		private readonly Func<DateTime> _timeProvider;
		private readonly object _adjustLock = new object();

		internal RateCounter(string name, string unit, TimeSpan period, Func<DateTime> timeProvider)
			: base(name, unit)
		{
			if (period.TotalMilliseconds <= 0)
			{
				throw new ArgumentException("Period cannot be zero or negative", "period");
			}

			_timeProvider = timeProvider;
			_period = period;

			_valuePeriod = _timeProvider();
			_nextPeriod = _valuePeriod + _period;
		}

		public override long Value
		{
			get
			{
				AdjustPeriod();
				return base.Value;
			}
		}

		public override long Set(long value)
		{
			AdjustPeriod();
			return Interlocked.Exchange(ref _nextValue, value);
		}

		public override long Increment()
		{
			AdjustPeriod();
			return Interlocked.Increment(ref _nextValue);
		}

		public override long IncrementBy(long value)
		{
			AdjustPeriod();
			return Interlocked.Add(ref _nextValue, value);
		}

		public override long Decrement()
		{
			AdjustPeriod();
			return Interlocked.Decrement(ref _nextValue);
		}

		public override long DecrementBy(long value)
		{
			AdjustPeriod();
			return Interlocked.Add(ref _nextValue, -value);
		}

		protected void AdjustPeriod()
		{
			var now = _timeProvider();
			// Checked without the lock first so most calls take no lock, then again inside so a
			// thread that waited while another rolled the period over does not roll it twice.
			if (now >= _nextPeriod)
			{
				Interlocked.MemoryBarrier();
				lock (_adjustLock)
				{
					Interlocked.MemoryBarrier();
					if (now >= _nextPeriod)
					{
						DoAdjustPeriod(now);
					}
				}
			}
		}

		protected virtual void DoAdjustPeriod(DateTime now)
		{
			// If more than a whole period passed with no call, the missed period had nothing, so
			// it publishes 0 and restarts at now. The pending value is taken and reset in one step,
			// so updates landing meanwhile count in the new period.
			var value = Interlocked.Exchange(ref _nextValue, 0);
			// Example with a 1-second period and the boundary at 10.0 s: a call at 10.4 s
			// publishes the pending total and moves the boundary to 11.0 s; a call at 12.5 s
			// publishes 0 and sets it to 13.5 s.
			if (now < _nextPeriod + _period)
			{
				base.Set(value);
				_valuePeriod = _nextPeriod;
				_nextPeriod += _period;
			}
			else
			{
				base.Set(0);
				_valuePeriod = now;
				_nextPeriod = now + _period;
			}
		}
	}

	public class ValueCounter
		: ICounter
	{
		private long _value;

		internal ValueCounter(string name, string unit)
		{
			Name = name;
			Unit = unit;
		}

		public virtual string Name { get; private set; }

		public string Unit { get; private set; }

		public virtual long Value
		{
			get { return Interlocked.Read(ref _value); }
		}

		/// <summary>
		/// Returns the value before the exchange; the increment and decrement methods return the
		/// new one.
		/// </summary>
		public virtual long Set(long value)
		{
			return Interlocked.Exchange(ref _value, value);
		}

		public virtual long Increment()
		{
			return Interlocked.Increment(ref _value);
		}

		public virtual long IncrementBy(long value)
		{
			return Interlocked.Add(ref _value, value);
		}

		public virtual long Decrement()
		{
			return Interlocked.Decrement(ref _value);
		}

		public virtual long DecrementBy(long value)
		{
			return Interlocked.Add(ref _value, -value);
		}

		public override string ToString()
		{
			return string.Format("{0} {1}={2}", base.ToString(), Name, Value);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode() ^ Name.GetHashCode() ^ Value.GetHashCode();
		}
	}
}
