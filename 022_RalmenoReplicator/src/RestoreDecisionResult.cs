/*
 * Carries the outcome of one restore decision as public fields: flags that classify the item,
 * whether it conflicts, and the chosen compare method.
 */
using Microsoft.SharePoint;
using Ralmeno.AgentSP2007;
using Ralmeno.Replicator.ReplicatorCommon;
using Ralmeno.Replicator.ReplicatorCommon.Utilities;
using Ralmeno.Replicator.ReplicatorCommon.Identifier;
using Ralmeno.Replicator.ReplicatorDBManager;
using Ralmeno.Utility;
using Ralmeno.Common;

namespace Ralmeno.Replicator
{
    class RestoreDecisionResult
    {
        public bool IsHiddenListItem;
        public bool IsSystemFolderItem;
        public bool IsDefinedSystemFolderItem;
        public bool IsUserInformationListItem;
        public bool IsSourceConflictWin;
        public bool IsConflict;
        /// <summary>
        /// Holds the enum's zero value until it is set.
        /// </summary>
        public RestoreCompareResultMethod RestoreMethod;
    }
}
