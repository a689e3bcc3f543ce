using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.Common;
using Ralmeno.SP2007.Common;


namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// This command is use to upgrade the solution "RalmeNo_EndUserArchiver.wsp".
    /// </summary>
    internal class ArchvieBrowserUpgrade
    {
        #region[Constant]
        const string OLD_SOULTION_NAME = "RalmeNo_EndUserArchiver.wsp";
        const string NEW_SOLUTION_NAME = "RalmeNo_EndUserArchiving.wsp";
        public const string ENDUSERFEATUREID = "b2e92f11-7f65-41d1-acec-ba051b4182da";
        public const string FILE_NAME = "DocAve.SP2007.Archive.EndUserArchivingUpgrade.exe";
        /// <summary>
        /// Five minutes in milliseconds: 5 * 60 * 1000 = 300000.
        /// </summary>
        const int exitTime = 5 * 60 * 1000;
        private static EvtaBex mLog = EvtaBexFactory.GetLogger();
        #endregion

        #region[Field]
        /// <summary>
        /// Static and null until set, so one pair of solution references is shared across the
        /// process.
        /// </summary>
        public static SPSolution mOldSolution = null;
        public static SPSolution mNewSolution = null;
        #endregion

        #region[Method]

        #endregion
    }
}
