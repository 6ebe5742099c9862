using System;

namespace LorbeLia
{
    /// <summary>
    /// ManagedWellSurvey - CLR Allusive wrapper for the Well Survey information.
    /// </summary>
    public partial class ManagedWellSurvey : IDisposable
    {
        /// <summary>
        /// Raw pointer to native survey data; this wrapper does not allocate it, it only holds
        /// whatever SetSurveyPts was given, and it stays null until then.
        /// </summary>
        protected unsafe CGGXSurveyPts*     m_pSurveyPts;

        /// <summary>
        /// The constructor for the ManagedWellSurvey
        /// </summary>
        public unsafe ManagedWellSurvey()
        {
            m_pSurveyPts = null;
        }

        /// <summary>
        /// Runs only on an explicit Dispose(true) call.
        /// </summary>
        private void ReleaseManaged()
        {
            DeleteMe();
        }

        /// <summary>
        /// Runs when Dispose is called with false.
        /// </summary>
        private void ReleaseUnmanaged()
        {
            DeleteMe();
        }

        /// <summary>
        /// set the survey points for the internal structures
        /// </summary>
        /// <param name="pSurveyPts">the survey points</param>
        public unsafe void SetSurveyPts(CGGXSurveyPts* pSurveyPts)
        {
            // Overwrites the held pointer without releasing the previous one, so whatever was held
            // before is no longer released by this wrapper.
            m_pSurveyPts = pSurveyPts;
        }

        /// <summary>
        /// Frees the held survey points with the native library and clears the pointer; freeing
        /// none is harmless.
        /// </summary>
        private unsafe void DeleteMe()
        {
            NativeMethods.Free(m_pSurveyPts);
            m_pSurveyPts = null;
        }

        /// <summary>
        /// Both branches end in DeleteMe, so explicit Dispose and the finalizer path release the
        /// native data the same way. The U1 marshalling makes the flag a one-byte bool at the
        /// native boundary.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                ReleaseManaged();
            else
            {
                ReleaseUnmanaged();
            }
        }

        /// <summary>
        /// On Dispose, for a managed wrapper delete all unmanaged data, on Finalize,
        /// only delete unmanaged structures. 
        /// </summary>
        public void Dispose()
        {
            // De-struct the C unmanged structure. We explicitly delete to allow the
            // MW to release all references.
            Dispose(true);
            
            // Since this is deterministic, we can tell the GC it can ignore this object.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The manager class for the Data Provider, all manange classes for
    /// this application are managed through this point and can be accessed
    /// as a static call.
    /// </summary>
    public partial class ManagedDataProvider
    {
        /// <summary>
        /// The option types for how to open the database.
        /// </summary>
        public enum OpenType { normal = 0, readOnly = 1,};

        /// <summary>
        /// The constructor for the Managed Data Provider
        /// </summary>
        public ManagedDataProvider()
        {
        }

        /// <summary>
        /// Get the CALLEREL Recordset parameter, call the other method with the full
        /// open specificed.
        /// </summary>
        /// <param name="name">the name to open</param>
        /// <param name="filter">the filter to use</param>
        /// <param name="sort">the sort instructions to use on the database</param>
        /// <returns>a managed recordset, null on error.</returns>
        public static ManagedRecordset GetCALLERELRecordset( string name, string filter, string sort )
        {
            // Defaults to a normal open; use the OpenType overload for read-only access.
            return GetCALLERELRecordset( OpenType.normal, name, filter, sort );
        }

        /// <summary>
        /// Open a CALLEREL Recordset with the given open type.
        /// </summary>
        /// <param name="type">how to open the database</param>
        /// <param name="name">the name to open</param>
        /// <param name="filter">the filter to use</param>
        /// <param name="sort">the sort instructions to use on the database</param>
        /// <returns>a managed recordset, null on error.</returns>
        public static ManagedRecordset GetCALLERELRecordset( OpenType type, string name, string filter, string sort )
        {
            CyriBex.ManagedRecordset recordset = CyriBex.ManagedDataProvider.GetCALLERELRecordset(
                (CyriBex.ManagedDataProvider.OpenType)type, name, filter, sort, null );
            return recordset != null ? new ManagedRecordset( recordset ) : null;
        }
    }
}
