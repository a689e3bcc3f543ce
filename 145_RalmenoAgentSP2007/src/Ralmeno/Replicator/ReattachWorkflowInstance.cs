/*
 * Holds state for reattaching a workflow instance: the host list, web and site ids, the old list
 * item, a list of column names, the old workflow status, and old and new item ids and Guids.
 * MOldItemGuid and MNewItemGuid are private properties that only read and write their backing
 * fields.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using Microsoft.Win32;
using Ralmeno.Common;
using Ralmeno.AgentSP2007;
using Ralmeno.AgentSP2007.Login;
using Ralmeno.DocAve.Login.Common;
using System.Collections.Generic;
using Microsoft.SharePoint.Utilities;
using Ralmeno.DocAveWorkflow;
using Microsoft.SharePoint.Workflow;

namespace Ralmeno.Replicator
{
    public class ReattachWorkflowInstance
    {
        private static EvtaBex mLog;
        private SqlCommand mCmd;
        Guid mHostListId, mHostWebId, mHostSiteId;
        SPListItem mOldListItem;
        List<string> mListCollumns;
        Hashtable mOldWorkflowStatus;
        int mOldListItemId;
        Guid mOldItemGuid;
        /// <summary>
        /// Old and new ids are kept as separate fields, so the source item and the destination item
        /// can both be addressed.
        /// </summary>
        int mNewListItemId;
        Guid mNewItemGuid;

        Guid MOldItemGuid
        {
            get
            {
                return mOldItemGuid;
            }
            set
            {
                mOldItemGuid = value;
            }
        }

        Guid MNewItemGuid
        {
            get
            {
                return mNewItemGuid;
            }
            set
            {
                mNewItemGuid = value;
            }
        }
    }
}
