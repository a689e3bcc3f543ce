namespace Ralmeno.AgentMigratorDirect2007
{
	/// <summary>
	/// The source and destination properties an AveSPFile keeps; no member of them is used.
	/// </summary>
	public class AveSPFileProperties
	{
	}

	/// <summary>
	/// The field collection AveSPList keeps; no member of it is used.
	/// </summary>
	public class AveSPFieldCollection
	{
	}

	/// <summary>
	/// The permission mapping of a web group; no member of it is used.
	/// </summary>
	public class PermissionInfo
	{
	}
}
