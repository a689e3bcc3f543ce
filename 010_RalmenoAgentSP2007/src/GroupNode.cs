namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// GroupNode is a struct. A value read from PermissionManager's dictionary is a copy and must
    /// be stored back after a change.
    /// </summary>
    public struct GroupNode
    {
        /// <summary>
        /// True if the restore plan set to add site name to site owner group
        /// </summary>
        public bool addSiteTitle;

        public string owner;

        public string description;
    }
}
