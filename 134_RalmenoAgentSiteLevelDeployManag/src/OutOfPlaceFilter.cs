/*
 * Holds the working state of an out-of-place filter pass: the mIsRestoreToVS flag and mDestVS
 * string, a content XML path, a Hashtable of web names, a workflow flag, and the current site,
 * web, parent web, list and folder, along with a destination TreeNode and the source TreeNode
 * paths.
 */
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersion("$Revision: 103703 $")]
    public class OutOfPlaceFilter
    {
        private static EvtaBex mLog;
        private bool mIsRestoreToVS = false;
        private string mDestVS = "";
        private string mContentXmlPath;
        private Hashtable mWebNameHt = new Hashtable();
        private bool mIsWorkFlow = false;

        #region filter variables

        private string mCurrentSite;
        private TreeNode mDstPath;

        private List<TreeNode> mSrcPaths;

        private string parentFolder;

        private string mCurrentList;

        private string mCurrentWeb;

        private string mParentWeb;
        #endregion
    }
}
