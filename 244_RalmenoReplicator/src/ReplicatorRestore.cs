/*
 * Carries the state of one restore run: a mapping config, a report sink, the small job id, a
 * conflict method, a comparer, a design updater, a scope path and a builder that gathers restore
 * log text.
 */
using System;
using System.Text;
using Ralmeno.Replicator;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;


namespace Ralmeno.Replicator
{
    [AveVersionAttribute("$Revision: 115511 $")]
    public class ReplicatorRestore
    {
        private EvtaBex mLog = EvtaBex.getLogger(typeof(ReplicatorRestore));
        /// <summary>
        /// Created per instance, so each restore object starts with its own config.
        /// </summary>
        private ReplicatorMappingConfig mConfig = new ReplicatorMappingConfig();
        private IReplicatorReport mReport;
        private Guid mSmallJobId;
        private bool mIsLintener = false;

        private string srcPath = null;
        private TimeSpan mLocalSpan;
        private ItemConflictMHMethod MHMethod;
        private RestoreComparer mRestoreComparer;
        private DesignUpdater mDesignUpdater;
        private string scopPath;
        /// <summary>
        /// Public and starting false, so callers can read whether a new site or web was created.
        /// </summary>
        public bool IsNewSiteOrWebCreated = false;
        private string parentOriginName = null;
        private StringBuilder mRestoreLogMessage;
    }
}
