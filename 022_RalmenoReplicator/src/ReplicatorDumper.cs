using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using Ralmeno.Common;
using Ralmeno.DataTransfer_Network;
using System.Collections;
using System.Security.Principal;
using Ralmeno.Agent;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using Ralmeno.AgentFS.Permissions;
using Microsoft.SharePoint.WebPartPages;
using Ralmeno.AgentSP2007;
using Ralmeno.AgentSP2007.MoveHelp;
using Ralmeno.AgentSP2007.WrapperRuntime.MHMethod;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Commerce;
using Microsoft.SharePoint.Search.Administration;
using Microsoft.SharePoint.Search.Administration.HostControllers;
using Microsoft.SharePoint.Search.Query;
using Microsoft.SharePoint.Search.Administration.Web;
using Microsoft.SharePoint.Search;
using System.Runtime.InteropServices;
using GlobalConstValues;
using Microsoft.SharePoint.Taxonomy;
using System.Runtime.CompilerServices;
using Ralmeno.AgentSP2007.WrapperRuntime.OperObject.DirectorTask;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Dumps one job's content. mListBaseTypeGuid is static and public, so every dumper and outside
    /// code share one table. mAllItemsId is a Dictionary, so adding the same Guid twice throws.
    /// </summary>
    [AveVersion("$Revision: 115450 $")]
    public class ReplicatorDumper
    {
        ItemConflictMHMethod ItemConfict;

        /// <summary>
        /// These names must match the settings file exactly, since XML element names are
        /// case-sensitive.
        /// </summary>
        public const string mSettingFileName = "Setting.xml";

        /// <summary>
        /// 对应根节点下的userMapping节点
        /// </summary>
        public const string mUserMappingElement = "UserMappings";

        /// <summary>
        /// 对应根节点下的ContentOption节点
        /// </summary>
        public const string mContentOptionElement = "ContentOption";

        /// <summary>
        /// Instance logger, fetched for each dumper.
        /// </summary>
        private EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        DumpAndLoadReporter mReporter;

        DumpConfig mConfig;

        DumpController mController;

        string mPlanId;

        string mJobId;

        string mFilePath, partOfFilePath;

        string mFileRootPath;

        /// <summary>
        /// Sequence, total and progress counters start at zero for each dumper.
        /// </summary>
        int mSeqNum = 0;

        int mTotal = 0;

        int mPriorProgress = 0;

        /// <summary>
        /// This is the full list of all items to be backuped.
        /// </summary>
        ArrayList mAllItems;

        /// <summary>
        /// This hash set is the key item information for dump progress.
        /// </summary>
        Dictionary<Guid, ContentItem> mAllItemsId;

        /// <summary>
        /// This is the selected items of backup , under the high watermark web or list.
        /// </summary>
        ArrayList mItemsIdOfSelectedUnderFolder;

        /// <summary>
        /// The base type list guid collection for list item fileFolder.
        /// </summary>
        public static Hashtable mListBaseTypeGuid = new Hashtable();

        SqlCommand mCmd;

        DumpLoadFileHandler mFileHandler;

        WrapperOptionDetail optionDetail;
        Hashtable listViewHT;
    }
}
