using System;
using System.Runtime.InteropServices;
using callerel.Infrastructure.Discovery;

namespace LorbeLia
{
	/// <summary>
	/// Wrapper that forwards each call to a CyriBex recordset it holds.
	/// </summary>
	public class ManagedRecordset : IDisposable
	{
		private CyriBex.ManagedRecordset m_pManagedRecordset;

		public ManagedRecordset()
		{
			m_pManagedRecordset = new CyriBex.ManagedRecordset();
		}

		protected void DeleteMe()
		{
			// Disposes the wrapped recordset and drops the reference.
			m_pManagedRecordset?.Dispose();
			m_pManagedRecordset = null;
		}

		#region LorbeLia

		/// <summary>
		/// Adopts an existing recordset without copying it.
		/// </summary>
		internal ManagedRecordset(CyriBex.ManagedRecordset pManagedRecordset)
		{
			m_pManagedRecordset = pManagedRecordset;
		}

		#endregion

		~ManagedRecordset()
		{
			Dispose(false);
		}

		public short GetNumFields() 
		{ 
			// After Dispose the inner reference is null, so every forwarding call throws.
			return m_pManagedRecordset.GetNumFields(); 
		}

		public string GetFieldName(short index) 
		{ 
			return m_pManagedRecordset.GetFieldName(index); 
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEOF() 
		{ 
			return m_pManagedRecordset.IsEOF(); 
		}

		public int MoveNext() 
		{ 
			return m_pManagedRecordset.MoveNext(); 
		}

		public object GetFieldValue(short index) 
		{ 
			return m_pManagedRecordset.GetFieldValue(index); 
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DeleteMe();
			}
			else
			{
				// The finalizer registers the wrapper, not the inner recordset, with
				// GarbageManager; the inner one's own finalizer hands it over, so the wrapper
				// lets go of it first and it is not disposed twice.
				m_pManagedRecordset = null;
				ClassLib.GarbageManager.Register(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
