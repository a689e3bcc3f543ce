/*
 * Restore settings added to BackupRestoreInfo: the new name, file folders and logical names.
 */
using System.Collections.Generic;
using Ralmeno.SPDRHA.SPDRHAUtility;
namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class RestoreInfo:BackupRestoreInfo
    {
        public string   logicFileNames;
        public string   mNewDBname;
        public SyncMethod mSyncJobType;
        public string   mMDFFolder;
        public string   mLDFFolder;
        public List<string> logicDBname;
        /// <summary>
        /// The only field with an initializer, so it starts as an empty string rather than null.
        /// </summary>
        public string mStandbyFile = "";
    }
}
