using System.Runtime.InteropServices;
using CyriBex;

namespace LorbeLia
{
	public class DataProvider
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Connect() 
		{ 
			// Always reports success; no connection is made here.
			return true; 
		}

		/// <summary>
		/// Unit lookups pass straight through to the static ManagedDataProvider, with no caching.
		/// </summary>
		public short GetProjectDepthUnit()
		{
			return ManagedDataProvider.GetProjectDepthUnit();
		}

		public short GetDisplayDepthUnit()
		{
			return ManagedDataProvider.GetDisplayDepthUnit();
		}

		public short GetProjectDistanceUnit()
		{
			return ManagedDataProvider.GetProjectDistanceUnit();
		}

		public short GetDisplayDistanceUnit()
		{
			return ManagedDataProvider.GetDisplayDistanceUnit();
		}

		public string GetActiveStratColumnName()
		{
			return ManagedDataProvider.GetActiveStratColumnName();
		}
	}
}
