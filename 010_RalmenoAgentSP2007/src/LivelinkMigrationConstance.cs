/*
 * Gathers fixed values shared across migration code: two Int64 type codes, names of XML, text,
 * data and configuration files, a status code, an item size, three role names and a per-folder
 * file count, plus one static array that, unlike the rest, is neither const nor readonly.
 */
#region

using System;

#endregion

namespace Ralmeno.AgentSP2007
{
    internal class LivelinkMigrationConstance
    {
        /// <summary>
        /// Both values exceed int.MaxValue (2,147,483,647), which is why they are Int64.
        /// </summary>
        public const Int64 MOSSAgentType = 8796093022208;

        public const Int64 LivelinkAgentType = 4398046511104;

        /// <summary>
        /// Bare file names with no directory part; opened as they stand, they resolve against the
        /// process's current directory.
        /// </summary>
        public const string moveFileName = "MoveMessage.xml";

        public const string sourceTreeFileName = "SrcTree.txt";

        /// <summary>
        /// The dest tree file that created before restore. not used temp.
        /// </summary>
        public const string destTreeFileName = "MOSSTree.txt";

        public const string checkOutReportName = "CheckOutFile.txt";

        public const string conflictFileReportName = "ConflictFile.txt";

        /// <summary>
        /// Same text as JobReport's JOB_COMPLETE_ERROR, so the two cannot be told apart by value.
        /// </summary>
        public const string JobReportRequest = "14";

        public const string errorCodeHttpUrl =
            "Please refer to http://msdn2.microsoft.com/en-us/library/ms681381.aspx to check System Error Codes";

        public const string SOURCEENDFILE = "avex.xml";

        public const string MIGRATIONSIZEFILE = "analyzeResult.txt";

        public const string resumeInfoFile = "resumeInfo.dat";

        /// <summary>
        /// A long constant, so arithmetic with it runs in 64 bits even when the other operand is an
        /// int.
        /// </summary>
        public const long itemSize = 51200;

        #region row role

        /// <summary>
        /// Role names compare as exact text; "coordinators" in lower case would not match.
        /// </summary>
        public const string erRoleCoordinator = "Coordinators";

        public const string erRoleParticipant = "Participants";

        public const string erRoleObserver = "Observers";

        #endregion

        #region livelink file path

        public const string LivelinkConfigurationFileName = "LivelinkConfigurations.cfg";

        #endregion

        /// <summary>
        /// An int constant, inlined into callers at compile time.
        /// </summary>
        public const int maxFileNumberPerFolder = 1000;

        /// <summary>
        /// Neither const nor readonly: it is null until something assigns it, and any code can
        /// replace the array or change its elements.
        /// </summary>
        public static string[] UnPermitEndString;
    }
}
