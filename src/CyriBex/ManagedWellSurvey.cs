/*
 * Holds pointers to survey points and to inclination and azimuth arrays without owning them. An
 * explicit Dispose only nulls those pointers, while the finalizer hands the object to
 * GarbageManager.
 */
using System;
using System.Runtime.InteropServices;
using ClassLib;

namespace CyriBex
{
	public partial class ManagedWellSurvey : ICloneable, IDisposable
	{
		protected unsafe CGGXSurveyPts * m_pSurveyPts;
		protected unsafe double * m_inclination;
		protected unsafe double * m_azimuth;

		/// <summary>
		/// All three pointers start null until the setters assign them.
		/// </summary>
		public unsafe ManagedWellSurvey()
		{
			m_pSurveyPts = null;
			m_inclination = null;
			m_azimuth = null;
		}

		~ManagedWellSurvey()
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
				GarbageManager.Register(this);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
