/*
 * Full is 0, which is the default; Incremental is 1.
 */
namespace Ralmeno.AgentSP2007
{
	public enum RestoreLevel{Full, Incremental};
}
