/*
 * Keeps per-run state for filtering an out-of-place operation: the mapping config, whether the
 * target is mDestVS, a destination tree node with its list of source tree nodes, a table keyed by
 * web names, and the site, web, list and parent web now being handled.
 */
using System.Collections.Generic;
using Ralmeno.Common;
using System.Collections;
using System.Security.Cryptography;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;


namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 103701 $")]
    public class OutOfPlaceFilter
    {
        /// <summary>
        /// Static, so every instance writes through one shared logger.
        /// </summary>
        private static EvtaBex mLog = EvtaBex.getLogger(typeof(OutOfPlaceFilter));
        private ReplicatorMappingConfig mConfig;
        private bool mIsRestoreToVS = false;
        private string mDestVS = null;
        private Hashtable mWebNameHt = null;
        private string mCurrentSite = null;
        private TreeNode mDstPath = null;
        private List<TreeNode> mSrcPaths = null;

        private string mCurrentList;
        private string mCurrentWeb;
        private string mParentWeb;
    }
}
