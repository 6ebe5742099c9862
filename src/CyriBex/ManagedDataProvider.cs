using System.ComponentModel;
using callerel.DataTypes;
using callerel.Infrastructure.Discovery;

namespace CyriBex
{
	public unsafe partial class ManagedDataProvider
	{
		#region General Methods

		public static ManagedRecordset GetCALLERELRecordset( string name, string filter, string sort, ManagedAoi aoi )
		{
			// This overload always opens read-only; use the OpenType overload for other modes.
			return GetCALLERELRecordset( OpenType.ReadOnly, name, filter, sort, aoi );
		}
		#endregion
	}
}
