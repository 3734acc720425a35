/*
 * Static entry points into TemporaryStore. Recording an exception runs on the caller's thread,
 * while pushing the buffered exceptions runs on a thread-pool task.
 */
using BelviLix.Mobile.Common.SDK;
using global::System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace BelviLix.Mobile.iOS.SDK.Application
{
	public static class iOSAppTemporaryStorageProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddExceptionToTemporaryStorage(Exception exception)
		{
			TemporaryStore.AddException(exception);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PushExceptionsFromBufferToService() 
		{
			// The returned Task is discarded, so the method returns at once and callers cannot
			// wait for the push or see its outcome.
			Task.Run(() =>
			{
				TemporaryStore.PushExceptionsFromBufferToService();
			});
		}
	}
}
