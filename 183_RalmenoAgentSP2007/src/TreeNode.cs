namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Path of source or destination node
    /// </summary>
    internal class TreeNode
    {
        /// <summary>
        /// the current element is folder true or false
        /// </summary>
        public bool IsFolder;

        /// <summary>
        /// the webservice path of item
        /// </summary>
        public string WebService;

        /// <summary>
        /// the site path of item
        /// </summary>
        public string Site;

        /// <summary>
        /// the web path of item
        /// </summary>
        public string Web;

        /// <summary>
        ///  the list path of item
        /// </summary>
        public string List;

        /// <summary>
        /// the folder path of item
        /// </summary>
        public string Folder;
    }
}
