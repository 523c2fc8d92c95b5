/*
 * Declares a disposable pool that queues work callbacks, each with a state object.
 */
using System;
using System.Threading;

namespace Bratenix.Common.Threading.Pool
{
	public interface IThreadPool : IDisposable
	{
		#region methods

		void QueueUserWorkItem(WaitCallback work, Object obj);

		#endregion
	}
}
