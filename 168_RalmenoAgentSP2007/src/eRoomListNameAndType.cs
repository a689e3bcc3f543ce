/*
 * Pairs an eRoom template with the list names it holds.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    public struct eRoomListNameAndType
    {
        public string eRoomTemplate;
        public string[] eRoomListNames;
    }
}
