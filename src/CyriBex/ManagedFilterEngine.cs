/*
 * Supplies the filter file extension for IFilterEngine and routes explicit Dispose and the
 * finalizer to separate release hooks.
 */
using System;
using System.Runtime.InteropServices;
using ClassLib;
using callerel.DataTypes;

namespace CyriBex
{
	public unsafe partial class ManagedFilterEngine : IFilterEngine, IDisposable
	{
		#region IFilterEngine Members

		public virtual string FilterExtension
		{
			get
			{
				// The extension is returned without a leading dot.
				return "wbf";
			}
		}

		#endregion

		// Nothing native is held in this version, so neither release path frees anything.
		protected void DeleteMe()
		{
		}

		protected void ReleaseOnFinalize()
		{
		}

		~ManagedFilterEngine()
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
				ReleaseOnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after an explicit dispose keeps ReleaseOnFinalize from also
			// running later.
			GC.SuppressFinalize(this);
		}
	}
}
