/*
 * Describes one permission holder by name and id, with an isGroup flag.
 */
namespace Ralmeno.AgentSP2010
{
    class HoldItemPerm
    {
        public string name;
        public string id;
        public bool isGroup;
    }
}
