using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Client;
using Microsoft.SharePoint.Taxonomy;
using Ralmeno.SP2007Mapping;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Holds out-of-place restore state: one destination node and the list of source nodes that map
    /// onto it.
    /// </summary>
    public class OutOfPlaceFilter
    {
        private RestoreConfig mConfig;

        //Record whether specify the out-of-place type restore
        private bool mIsOutOfPlaceRestore;

        private bool mIsRestoreToVS;

        private string mDestVS;

        private Hashtable mWebNameHt;

        //if the destination site is a My site, not delete the default document library "Personal Documents",
        //otherwise, remove the library
        public static bool mIsDeleteDefaultList = true;
        /// <summary>
        /// There is no need to restore the web items,
        /// when it has no item to restore or restored failed
        /// </summary> 
        public List<string> mNoNeedToRestoreWeb = new List<string>();
        //Record the current structure of the restore
        //save the one which will to be restored only
        private string mCurrentSite;
        private string mCurrentList;
        private string mCurrentWeb;

        private TreeNode mDstPath;
        private List<TreeNode> mSrcPaths;

        private string mParentWeb;

        /// <summary>
        /// Indicate whether out-of-place restore
        /// </summary>
        public bool IsOutOfPlaceRestore
        {
            get
            {
                // Read-only to callers; only code inside this class can set it.
                return mIsOutOfPlaceRestore;
            }
        }
    }
}
