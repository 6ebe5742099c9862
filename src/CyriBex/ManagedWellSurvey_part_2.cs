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

		public unsafe CGGXSurveyPts * GetSurveyPts()
		{
			return m_pSurveyPts;
		}
	}
}
