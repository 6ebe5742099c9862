using ClassLib;

namespace CyriBex
{
	public partial class ManagedWellSurvey
	{
		public unsafe void SetSurveyPts(CGGXSurveyPts * pSurveyPts)
		{
			// Only the pointer is stored, so the caller keeps ownership of the points.
			m_pSurveyPts = pSurveyPts;
		}

		public unsafe void SetSurveySet(double * pInclination, double * pAzimuth)
		{
			// Both arrays are replaced together, so a null argument clears that array.
			m_inclination = pInclination;
			m_azimuth = pAzimuth;
		}

		/// <summary>
		/// The clone holds the same pointers; the caller still owns what they point to.
		/// </summary>
		public unsafe object Clone()
		{
			ManagedWellSurvey clone = new ManagedWellSurvey();
			clone.SetSurveyPts(m_pSurveyPts);
			clone.SetSurveySet(m_inclination, m_azimuth);
			return clone;
		}

		/// <summary>
		/// Lets go of the held pointers without freeing them.
		/// </summary>
		protected unsafe void DeleteMe()
		{
			m_pSurveyPts = null;
			m_inclination = null;
			m_azimuth = null;
		}

		public unsafe CGGXSurveyPts * GetSurveyPts()
		{
			return m_pSurveyPts;
		}
	}
}
