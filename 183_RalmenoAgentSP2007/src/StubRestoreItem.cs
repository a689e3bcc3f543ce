namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// A single stub item to restore
    /// </summary>
    public struct StubRestoreItem
    {
        /// <summary>
        /// restore type
        /// </summary>
        public int mType ;
        /// <summary>
        /// item url
        /// </summary>
        public string mItemUrl ;
        /// <summary>
        /// media agent host
        /// </summary>
        public string mMediaHost;
        /// <summary>
        /// media agent port
        /// </summary>
        public int mMediaPort;
        /// <summary>
        /// check the online state of stub item
        /// </summary>
        public int mCheckState;
    }
}
