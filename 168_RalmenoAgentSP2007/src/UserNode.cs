/*
 * One user's details; isObserverRole is a string, unlike isSiteAdmin, which is a bool.
 */
namespace Ralmeno.AgentSP2007
{
    public struct UserNode
    {
        public string displayName;
        public string mail;
        public string loginName;
        public string notes;
        public string roles;
        public bool isSiteAdmin;
        public string isObserverRole;
    }
}
