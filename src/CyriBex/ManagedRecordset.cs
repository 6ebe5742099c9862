/*
 * Wraps a native CRecordset pointer so managed code can count and name fields, read values and
 * step through rows, with each call forwarding straight to the native set. The constructor
 * allocates and constructs several native lists. An explicit Dispose closes and frees the
 * recordset and frees those lists, while the finalizer only registers the object with
 * GarbageManager. An instance made through the pointer constructor owns that pointer from then on.
 */
using System;
using System.Runtime.InteropServices;
using ClassLib;

namespace CyriBex
{
	public unsafe partial class ManagedRecordset : callerel.Infrastructure.Discovery.IGGXRecordset, IDisposable
	{
		protected CRecordset* m_pBaseSet;
		protected ATL.CString* m_pName;
		protected CStringList* m_keyColumns;
		/// <summary>
		/// Starts at -1 in the constructor.
		/// </summary>
		protected int m_indexWellID;
		protected CArrayList* m_linkedDepthColumns;
		protected CArrayIndexedList* m_linkedDepthColumnsIndexed;
		protected COrdinateList* m_ordinateColumns;
		protected CCoordinateList* m_coordinateColumns;

		public ManagedRecordset()
		{
			m_pBaseSet = null;
			ATL.CString* pName = (ATL.CString*)NativeMethods.Allocate(4u);
			// If the allocation returns null, the field stays null instead of being constructed
			// into.
			m_pName = pName != null ? NativeMethods.ConstructCString(pName) : null;
			CStringList* pKeyColumns = (CStringList*)NativeMethods.Allocate(28u);
			// If construction throws, only the raw block from this step is freed before the
			// exception is rethrown; the same pattern repeats for each list below.
			try
			{
				m_keyColumns = pKeyColumns != null ? NativeMethods.ConstructStringList(pKeyColumns, 10) : null;
			}
			catch
			{
				NativeMethods.Free(pKeyColumns);
				throw;
			}
			CArrayList* pLinkedDepthColumns = (CArrayList*)NativeMethods.Allocate(28u);
			try
			{
				m_linkedDepthColumns = pLinkedDepthColumns != null ? NativeMethods.ConstructArrayList(pLinkedDepthColumns, 10) : null;
			}
			catch
			{
				NativeMethods.Free(pLinkedDepthColumns);
				throw;
			}
			CArrayIndexedList* pLinkedDepthColumnsIndexed = (CArrayIndexedList*)NativeMethods.Allocate(28u);
			try
			{
				m_linkedDepthColumnsIndexed = pLinkedDepthColumnsIndexed != null ? NativeMethods.ConstructArrayIndexedList(pLinkedDepthColumnsIndexed, 10) : null;
			}
			catch
			{
				NativeMethods.Free(pLinkedDepthColumnsIndexed);
				throw;
			}
			COrdinateList* pOrdinateColumns = (COrdinateList*)NativeMethods.Allocate(28u);
			try
			{
				m_ordinateColumns = pOrdinateColumns != null ? NativeMethods.ConstructOrdinateList(pOrdinateColumns, 10) : null;
			}
			catch
			{
				NativeMethods.Free(pOrdinateColumns);
				throw;
			}
			CCoordinateList* pCoordinateColumns = (CCoordinateList*)NativeMethods.Allocate(28u);
			try
			{
				m_coordinateColumns = pCoordinateColumns != null ? NativeMethods.ConstructCoordinateList(pCoordinateColumns, 10) : null;
			}
			catch
			{
				NativeMethods.Free(pCoordinateColumns);
				throw;
			}
			m_indexWellID = -1;
		}

		/// <summary>
		/// Runs the default constructor first so the lists exist, then adopts pBaseSet, which
		/// DeleteMe later closes and frees.
		/// </summary>
		internal ManagedRecordset(CRecordset* pBaseSet) : this()
		{
			m_pBaseSet = pBaseSet;
		}

		public short GetNumFields()
		{
			return m_pBaseSet->GetNumFields();
		}

		public string GetFieldName(short index)
		{
			return m_pBaseSet->GetFieldName(index);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEOF()
		{
			return m_pBaseSet->IsEOF();
		}

		public int MoveNext()
		{
			return m_pBaseSet->MoveNext();
		}

		public object GetFieldValue(short index)
		{
			return m_pBaseSet->GetFieldValue(index);
		}

		protected void DeleteMe()
		{
			// The recordset is closed before its memory is freed, and the pointer is nulled so a
			// second DeleteMe skips it.
			if (m_pBaseSet != null)
			{
				m_pBaseSet->Close();
				NativeMethods.Free(m_pBaseSet);
				m_pBaseSet = null;
			}
			// Each pointer is set to null right after it is freed, so that nothing keeps a freed
			// address.
			NativeMethods.Free(m_pName);
			m_pName = null;
			NativeMethods.Free(m_keyColumns);
			m_keyColumns = null;
			NativeMethods.Free(m_linkedDepthColumns);
			m_linkedDepthColumns = null;
			NativeMethods.Free(m_linkedDepthColumnsIndexed);
			m_linkedDepthColumnsIndexed = null;
			NativeMethods.Free(m_ordinateColumns);
			m_ordinateColumns = null;
			NativeMethods.Free(m_coordinateColumns);
			m_coordinateColumns = null;
		}

		~ManagedRecordset()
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
				// Nothing is freed on the finalizer path; the object is handed to GarbageManager
				// instead.
				GarbageManager.Register(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public static int SQLNumeric = 2;
	}
}
