/*
 * Pairs an SP2007Node with an integer offset; Node starts as null.
 */
namespace Ralmeno.AgentSP2007
{
    class insertNode
    {
        public SP2007Node Node = null;
        public int offset;
    }
}
