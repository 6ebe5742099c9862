/*
 * Manages the process-wide unhandled exception filter through native calls. It can install a given
 * filter or clear it, each time returning a wrapper around the previous filter, and it can block
 * later replacements or abort the process. Its two static fields are shared state and are null
 * after type initialisation.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace CyriBex
{
	/// <summary>
	/// The values match the Win32 exception filter return codes.
	/// </summary>
	public enum ExceptionFilterResult
	{
		EXECUTE_HANDLER = 1,
		CONTINUE_SEARCH = 0,
		CONTINUE_EXECUTION = -1
	}

	public delegate ExceptionFilterResult UnhandledExceptionCallback(Int32 exceptionCode, IntPtr exceptionAddress);


	public unsafe class ManagedUtils
	{
		public static UnhandledExceptionCallback OnUnhandledException;
		public static _CrtMemState * m_pMemState;

		static ManagedUtils()
		{
			OnUnhandledException = null;
			m_pMemState = null;
		}

		#region UnHandledExceptions management

		public static TopLevelExceptionFilter SetUnhandledExceptionFilter(
			TopLevelExceptionFilter filter)
		{
			// Both install paths clear OnUnhandledException before swapping the native filter.
			OnUnhandledException = null;
			return new TopLevelExceptionFilter(
				NativeMethods.SetUnhandledExceptionFilter(filter.GetFilter()));
		}

		public static TopLevelExceptionFilter ResetUnhandledExceptionFilter()
		{
			OnUnhandledException = null;
			return new TopLevelExceptionFilter(
				NativeMethods.SetUnhandledExceptionFilter(null));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool PreventSetUnhandledExceptionFilter()
		{
			// A nonzero native result maps to true.
			return NativeMethods.PreventSetUnhandledExceptionFilter() != 0;
		}

		public static void ForceDrWatson()
		{
			NativeMethods.abort();
		}

		#endregion
	}
}
