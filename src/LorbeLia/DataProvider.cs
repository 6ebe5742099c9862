/*
 * Instance facade over the static unit and strat column getters of CyriBex.ManagedDataProvider,
 * with each method forwarding directly.
 */
using System.Runtime.InteropServices;
using CyriBex;

namespace LorbeLia
{
	public class DataProvider
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Connect() 
		{ 
			// Connect always reports success without opening anything.
			return true; 
		}

		public short GetProjectDepthUnit()
		{
			// Exceptions from parsing the setting text propagate to the caller.
			return CyriBex.ManagedDataProvider.GetProjectDepthUnit();
		}

		public short GetDisplayDepthUnit()
		{
			return CyriBex.ManagedDataProvider.GetDisplayDepthUnit();
		}

		public short GetProjectDistanceUnit()
		{
			return CyriBex.ManagedDataProvider.GetProjectDistanceUnit();
		}

		public short GetDisplayDistanceUnit()
		{
			return CyriBex.ManagedDataProvider.GetDisplayDistanceUnit();
		}

		public string GetActiveStratColumnName()
		{
			return CyriBex.ManagedDataProvider.GetActiveStratColumnName();
		}
	}
}
