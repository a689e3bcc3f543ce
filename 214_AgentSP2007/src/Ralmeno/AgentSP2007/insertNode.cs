/*
 * Pairs an SP2007Node with an integer offset, visible only inside this assembly.
 */
namespace Ralmeno.AgentSP2007
{
    internal class insertNode
    {
        public SP2007Node Node;

        public int offset;
    }
}
