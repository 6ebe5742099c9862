// Stand-in for the host application's types that the wrappers name; nothing here does any work.

namespace callerel.Infrastructure.Discovery
{
	public interface IGGXRecordset
	{
	}
}

namespace callerel.DataTypes
{
	public interface IFilterEngine
	{
		string FilterExtension { get; }
	}

	public class ManagedAoi
	{
	}
}
