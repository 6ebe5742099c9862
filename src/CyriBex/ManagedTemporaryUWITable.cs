/*
 * Owns a native temporary UWI table pointer, which starts null, and frees it through DeleteMe,
 * which runs on both explicit dispose and finalization and skips a null pointer.
 */
using System;
using System.Runtime.InteropServices;
using ClassLib;

namespace CyriBex
{
	public unsafe partial class ManagedTemporaryUWITable : IDisposable
	{
		private CGGXTemporaryUWITable * m_pTempTable;

		public ManagedTemporaryUWITable()
		{
			m_pTempTable = null;
		}

		protected void DeleteMe()
		{
			if (m_pTempTable != null)
			{
				NativeMethods.Free(m_pTempTable);
				m_pTempTable = null;
			}
		}

		~ManagedTemporaryUWITable()
		{
			Dispose(false);
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DeleteMe();
			}
			else
			{
				// Unlike the other wrappers, the finalizer path here frees directly rather than
				// handing the object to GarbageManager.
				DeleteMe();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
