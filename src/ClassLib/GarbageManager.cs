using System;
using System.Threading;

namespace ClassLib
{
	public static class GarbageManager
	{
		/// <summary>
		/// Takes an object from its finalizer and disposes it on a worker thread, never on the
		/// finalizer thread.
		/// </summary>
		public static void Register(IDisposable obj)
		{
			ThreadPool.QueueUserWorkItem(_ => obj.Dispose());
		}
	}
}
