using Ralmeno.Common;
using Ralmeno.Replicator;
using Ralmeno.Common.ComDBManager;
using Microsoft.SharePoint;
using Ralmeno.ReplicatorSPWrapper;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Ralmeno.ReplicatorSPWrapper.MetadataHandler;

namespace Ralmeno.Replicator
{
    /// <summary>
    /// Every flag starts false, so only the conditions that apply need to be set.
    /// </summary>
    internal class RestoreDecisionResult
    {
        public bool IsHiddenListItem = false;
        public bool IsSystemFolderItem = false;
        public bool IsDefinedSystemFolderItem = false;
        public bool IsUserInformationListItem = false;
        public bool IsSourceConflictWin = false;
        public bool IsConflict = false;
        /// <summary>
        /// No initializer, so it holds the enum's zero value until assigned.
        /// </summary>
        public RestoreCompareResultMethod RestoreMethod;
    }
}
