/*
 * Holds the process-wide static state of a migration job: the logger, the crypto helper, the plan
 * and job names, the target, the source folders, the incremental stamps, the license size, the
 * configuration and the job result. It also defines PublicFolders, which describes one source
 * folder.
 */
#region using
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;
using System.Xml.XPath;

#endregion

namespace RalmeNo.PFMigrator2010
{
    #region PublicFolderMigratorMain
    [AveVersionAttribute("$Revision: 115144 $")]
    class PublicFolderMigratorMain
    {
        /// <summary>
        /// Every field here is static, so the process holds a single copy of this state, shared by
        /// all callers.
        /// </summary>
        public static EvtaBex mLog;
        public static AveCrypto cryptopass;
        private static string mPlanname;
        private static string mJobname;
        private static SPTarget mTarget;
        private static List<PublicFolders> mPublicFolders;
        /// <summary>
        /// Set to null explicitly; the other statics default to null, false or zero.
        /// </summary>
        private static ExchangeFolderCollection mPublicFoldersForReplace = null;
        private static string mRootDir;
        public static bool createPublicFolder;
        private static bool isInc;
        public static string incrementalStartTime;
        private static string lastIncStamp;
        private static string newJob;
        private static string oldJob;
        /// <summary>
        /// A long holds sizes beyond int's 2,147,483,647.
        /// </summary>
        private static long licenseSize;
        private static GlobalConfiguration mGlobalConfig;
        private static JobConfigInfo mJobconfigInfo;
        private static PFJobResult mJobResult;
        private static int accessType;
    }
    #endregion

    /// <summary>
    /// Describes one source folder: its migration type, its URLs, its folder type, its EWS path,
    /// its sub-items and a security flag.
    /// </summary>
    public class PublicFolders
    {
        public int migrationType;
        /// <summary>
        /// url of the source. 
        /// </summary>
        public string sPublicFolderUrl;
        /// <summary>
        /// permenant url for each folder
        /// </summary>
        public string mPermanentUrl;
        /// <summary>
        /// source foldertype 
        /// </summary>
        public string folderType;
        public string pathForEws;
        /// <summary>
        /// called when migration CAlendar
        /// </summary>
        public List<string> subItems;
        /// <summary>
        /// do security or not
        /// </summary>
        public bool security;
    }
}
