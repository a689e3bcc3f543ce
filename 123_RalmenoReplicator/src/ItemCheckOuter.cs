/*
 * ItemCheckOuter holds the state for a check-out step: job detail lists, a report, the small job
 * id and mapping config, plus old and new item ids, source and destination check-out users,
 * modifier, last modify time and UI version.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using Ralmeno.DataTransfer;

using Microsoft.SharePoint;

using Ralmeno.Common;
namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 120982 $")]
    public class ItemCheckOuter
    {
        private static EvtaBex mLog;

        private List<JobDetailList> mDetailLists;

        private IReplicatorReport mReport;

        private Guid mSmallJobID;

        private ReplicatorMappingConfig mMappingConfig;

        private string mModifier;

        private DateTime mLastMofifyTime;

        private int mUIVersion;

        private int mOldId;

        private string sourceCheckOutUser;

        private string sourceLastMofifyTime;
        
        /// <summary>
        /// A non-generic Hashtable stores keys and values as object, so reads need casts.
        /// </summary>
        private Hashtable sourceUserInfo;

        private int mNewId;

        private string destCheckOutUser;

        private bool useUserPlaceHolder;

        private Guid userInfoListId;
    }
}
