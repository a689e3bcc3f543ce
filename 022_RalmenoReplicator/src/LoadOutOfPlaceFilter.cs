/*
 * Holds the state for an out-of-place load: the content file path, a restore-to-VS flag and its
 * destination, a web name table, the current site, web, parent web and list names, a destination
 * TreeNode with a list of source TreeNodes, a workflow flag and the LoadConfig.
 */
using System.Data.SqlClient;
using Ralmeno.Common;
using System.Collections.Generic;
using System.Collections;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class LoadOutOfPlaceFilter
    {
        string mContentXmlPath;

        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        bool mIsRestoreToVS = false;
        string mDestVS;
        Hashtable mWebNameHt;

        string mCurrentSite;

        TreeNode mDstPath;
        List<TreeNode> mSrcPaths;

        string mCurrentList;
        string mCurrentWeb;
        string mParentWeb;

        bool mIsWorkFlow = false;
        LoadConfig mConfig;
    }
}
