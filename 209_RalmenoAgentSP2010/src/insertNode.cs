/*
 * Pairs an SP2007Node with an integer offset in one record.
 */
namespace Ralmeno.AgentSP2010 {
    using Ralmeno.Common;

    class insertNode {

        public SP2007Node Node;
        public int offset;
    }
}
