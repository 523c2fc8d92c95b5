/*
 * Wraps one ReaderWriterLockSlim mode in an IDisposable, so a using block enters the read,
 * upgradeable-read or write lock on creation and exits it on dispose.
 */
using System;
using System.Threading;

namespace Bratenix.Common.Threading
{
	public class DisposableLock : IDisposable
	{
		private Action release;

		private DisposableLock(Action enter, Action exit)
		{
			// NOTE Must enter lock before releasing to avoid fast releases
			enter();

			release = exit;
		}

		public static DisposableLock CreateRead(ReaderWriterLockSlim rwLock)
		{
			return new Threading.DisposableLock(
				rwLock.EnterReadLock,
				() => { if (rwLock.IsReadLockHeld) rwLock.ExitReadLock(); });
		}

		public static DisposableLock CreateUpgradableRead(ReaderWriterLockSlim rwLock)
		{
			return new Threading.DisposableLock(
				rwLock.EnterUpgradeableReadLock,
				() => { if (rwLock.IsUpgradeableReadLockHeld) rwLock.ExitUpgradeableReadLock(); });
		}

		public static DisposableLock CreateWrite(ReaderWriterLockSlim rwLock)
		{
			return new Threading.DisposableLock(
				rwLock.EnterWriteLock,
				() => { if (rwLock.IsWriteLockHeld) rwLock.ExitWriteLock(); });
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!disposing)
				return;

			// Clearing the action makes a second Dispose do nothing.
			if (release != null)
			{
				release();
				release = null;
			}
		}
	}
}
