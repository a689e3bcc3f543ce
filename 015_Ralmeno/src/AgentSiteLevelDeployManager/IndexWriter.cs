/*
 * Holds an index writer's state: a target file path, a list of IndexItem entries, and the GUIDs of
 * the web application, site, web, list and parent node. It also holds two prefix strings, a
 * sync-delete flag and a total size.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Ralmeno.Common;

using Microsoft.SharePoint;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [AveVersionAttribute("$Revision: 103703 $")]
    public class IndexWriter
    {
        private static EvtaBex mLog = EvtaBex.getLogger(System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.FullName);
        #region properties
        private string mFilePath;
        private List<IndexItem> mItems;

        // Search index items with web application, site, web, list
        private Guid mWebApplicationID;
        private Guid mSiteID;
        private Guid mWebID;
        private Guid mListID;
        private Guid mParentNodeID;
        private string mListPrifex;
        private string mHiddenPrifex;
        private bool mIsSyncDelete;
        private long mTotalSize;
        #endregion
    }
}
