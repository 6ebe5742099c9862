/*
 * Reads project data from the native layer. It opens named recordsets with a filter and sort,
 * wrapping each in a ManagedRecordset, and looks up project settings by key: the unit settings are
 * parsed to short and the active strat column name is returned as text.
 */
using System.ComponentModel;
using callerel.DataTypes;
using callerel.Infrastructure.Discovery;

namespace CyriBex
{
	public unsafe partial class ManagedDataProvider
	{
		public enum OpenType { Normal = 0, ReadOnly = 1 };

		#region General Methods

		public static ManagedRecordset GetCALLERELRecordset( string name, string filter, string sort, ManagedAoi aoi )
		{
			// The shorter overload defaults to read-only, which becomes true for the native open's
			// last argument.
			return GetCALLERELRecordset( OpenType.ReadOnly, name, filter, sort, aoi );
		}

		public static ManagedRecordset GetCALLERELRecordset( OpenType type, string name, string filter, string sort, ManagedAoi aoi )
		{
			CRecordset* pSet = CRecordset.Open( name, filter, sort, type == OpenType.ReadOnly );
			// A null native pointer, from a failed open, yields null rather than an empty wrapper,
			// so callers must check the result.
			return pSet != null ? new ManagedRecordset( pSet ) : null;
		}

		public static short GetProjectDepthUnit()
		{
			// short.Parse throws if the setting text is not an integer in the short range; the
			// other three unit getters behave the same way.
			return short.Parse( NativeMethods.GetProjectSetting( "ProjectDepthUnit" ) );
		}

		public static short GetDisplayDepthUnit()
		{
			return short.Parse( NativeMethods.GetProjectSetting( "DisplayDepthUnit" ) );
		}

		public static short GetProjectDistanceUnit()
		{
			return short.Parse( NativeMethods.GetProjectSetting( "ProjectDistanceUnit" ) );
		}

		public static short GetDisplayDistanceUnit()
		{
			return short.Parse( NativeMethods.GetProjectSetting( "DisplayDistanceUnit" ) );
		}

		public static string GetActiveStratColumnName()
		{
			return NativeMethods.GetProjectSetting( "ActiveStratColumn" );
		}
		#endregion
	}
}
