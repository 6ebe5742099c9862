/*
 * Holds an untyped filter pointer and hands back the same address unchanged.
 */
namespace CyriBex
{
	public unsafe class TopLevelExceptionFilter
	{
		private void* m_pFilter;

		public TopLevelExceptionFilter(void* pFilter)
		{
			m_pFilter = pFilter;
		}

		public void* GetFilter()
		{
			return m_pFilter;
		}
	}
}
