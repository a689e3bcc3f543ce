/*
 * None is -1, so NonOverwrite is 0 and OverwriteOnModifyTime is 3.
 */
namespace Ralmeno.AgentSP2007
{
	public enum RestoreOption{None = -1, NonOverwrite, Overwrite, Append, OverwriteOnModifyTime};
}
