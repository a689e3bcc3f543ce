/*
 * Selection state of a tree node: none (0), all, or itself only.
 */
namespace Ralmeno.AgentSP2007
{
    [Common.AveVersion("$Revision: 118449 $")]
    public enum NodeCheckState
    {
        None = 0,
        All,
        Self
    }
}
