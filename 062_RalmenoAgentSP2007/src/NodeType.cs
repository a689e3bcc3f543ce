/*
 * Each content.tree line's tab depth casts directly to one of these values.
 */
namespace Ralmeno.AgentSP2007
{
    public enum NodeType
    {
        Farm = 0,
        WebApp = 1,
        Site = 2
    }
}
