using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Filter which used for out-of-place restore
    /// </summary>
    public class OutOfPlaceFilter
    {
        /// <summary>
        /// A instance of RestoreConfig
        /// </summary>
        private RestoreConfig mConfig;     //restore configuration information

        /// <summary>
        /// the restore is out of place or not
        /// </summary>
        private bool mIsOutOfPlaceRestore;      //determine the restore is out-of-Place restore or not

        /// <summary>
        /// Indicating whether restore to VS, so if restore to site, we need to make sure the restore name is valid
        /// </summary>
        private bool mIsRestoreToVS;

        /// <summary>
        /// The destination virtual server
        /// </summary>
        private string mDestVS;     //The destination virtual server

        /// <summary>
        /// The hash table to store webname related to virtual server
        /// </summary>
        private Hashtable mWebNameHt;    //key value: webName related to virtual server

        /// <summary>
        /// Whether to delete or overwrite the default list
        /// </summary>
        /// <remarks>Register it in singleton</remarks>
        public static bool mIsDeleteDefaultList; //whether to delete or overwrite the default list

        // the restore to site information 
        /// <summary>
        /// The destination site which is selected by user, including url, sitecollection, sitename
        /// </summary>
        private string mCurrentSite;       //The destination site which is selected by user, including url, sitecollection, sitename
        
        /// <summary>
        /// The destination path
        /// </summary>
        private TreeNode mDstPath;   

        /// <summary>
        /// The original path
        /// </summary>
        private List<TreeNode> mSrcPaths; 

        /// <summary>
        /// The Current list
        /// </summary>
        private string mCurrentList;

        /// <summary>
        /// The Current web
        /// </summary>
        private string mCurrentWeb;

        /// <summary>
        /// Indicating restore in place or restore out-of-place.
        /// </summary>
        public bool IsOutOfPlaceRestore { get { return this.mIsOutOfPlaceRestore; } }
    }
}
