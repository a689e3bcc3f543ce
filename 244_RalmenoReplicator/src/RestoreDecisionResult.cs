/*
 * Result of one restore decision: flags for hidden, system-folder, defined-system-folder,
 * user-information-list, source-wins and conflict cases, all starting false.
 */
using Ralmeno.Common;
using Ralmeno.Replicator;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;

namespace Ralmeno.Replicator
{
    internal class RestoreDecisionResult
    {
        public bool IsHiddenListItem = false;
        public bool IsSystemFolderItem = false;
        public bool IsDefinedSystemFolderItem = false;
        public bool IsUserInformationListItem = false;
        public bool IsSourceConflictWin = false;
        public bool IsConflict = false;
        /// <summary>
        /// Not initialized, so it holds the enum's default until set.
        /// </summary>
        public RestoreCompareResultMethod RestoreMethod;
    }
}
