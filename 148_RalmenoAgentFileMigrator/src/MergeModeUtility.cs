/*
 * Holds a match table and six permission-level constants, plus two static fields shared across
 * instances.
 */
using System;
using System.Collections;
using Ralmeno.Common;
using DocAveFileMigratorCommon;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    internal class MergeModeUtility
    {
        #region Field

        private Hashtable mMatchTable;
        /// <summary>
        /// Each value is one less than a power of two (63 = 2^6 − 1 down to 1 = 2^1 − 1), so every
        /// lower level's bits lie inside each higher level's bits.
        /// </summary>
        private const int FULLCONTROL = 63;
        private const int DESIGN = 31;
        private const int CONTRIBUTE = 15;
        private const int READ = 7;
        private const int LIMITACCESS = 3;
        private const int VIEWONLY = 1;
        private static Hashtable ht;
        private static Guid folderId;
        #endregion

        #region Property

        public Hashtable MatchTable
        {
            get;
        }

        #endregion


    }
}
