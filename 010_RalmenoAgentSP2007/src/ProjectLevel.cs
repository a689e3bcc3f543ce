/*
 * Three ordered levels: demote is 0, keep 1 and promote 2, so an unassigned ProjectLevel reads as
 * demote.
 */
#region Using


#endregion
namespace Ralmeno.AgentSP2007
{
	public enum ProjectLevel
	{
		demote,
        keep,
        promote
	}
}
