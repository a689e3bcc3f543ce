/*
 * Holds state for a sync-delete pass: whether this side is primary, a report sink, a mapping
 * config, the small job id, an SQL connection and command, a hashtable of objects, a Guid-to-Guid
 * map, and site and web dictionaries that each map a Guid to a list of Guids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Ralmeno.Replicator;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 107475 $")]
    public class ReplicatorSyncDel
    {
        private bool mIsPrimary;
        private static EvtaBex mLog = EvtaBex.getLogger(typeof(ReplicatorSyncDel));
        private IReplicatorReport mReport;
        private ReplicatorMappingConfig mReplicatorConfig;
        private Guid mSamllJobid;
        private SqlConnection mConn = null;
        private SqlCommand mCmd = null;

        private Hashtable mSyncDelObject = new Hashtable();
        private bool mIsItem = false;

        private Dictionary<Guid, Guid> mIds = null;
        private ItemConflictMHMethod itemConfilict;
        private Dictionary<Guid, List<Guid>> siteDic = null;
        private Dictionary<Guid, List<Guid>> webDic = null;
        /// <summary>
        /// Static, so one lock object is shared by every instance and can serialize file or SQL
        /// work across them.
        /// </summary>
        private static object mFileSqlLock = new object();
    }
}
