/*
 * Fixed names and values for migration: agent type codes, report and tree file names, role names
 * and limits.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public class eRoomMigratorConstance
    {
        // Agent Type
        public const long MOSSAgentType = 4294967296;
        /// <summary>
        /// eRoomAgentType is 2^31 and MOSSAgentType is 2^32, so each is a single bit; both need
        /// long, because 2^32 exceeds the int range.
        /// </summary>
        public const long eRoomAgentType = 2147483648;
        public const string moveFileName = "MoveMessageMoss.xml";
        public const string ermSummaryReport = "ermSummaryReport.txt";
        public const string sourceTreeFileName = "eRoomTreeMoss.txt";
        public const string destTreeFileName = "MOSSTree.txt";
        public const string checkOutReportName = "CheckOutFile.txt";
        public const string conflictFileReportName = "ConflictFile.txt";
        /// <summary>
        /// Holds the same text, 14, as JobReport's completion-with-errors code, though the two are
        /// separate constants.
        /// </summary>
        public const string JobReportRequest = "14";
        public const string errorCodeHttpUrl = "Please refer to http://msdn2.microsoft.com/en-us/library/ms681381.aspx to check System Error Codes";
        public const string SOURCEENDFILE = "avex.xml";
        public const string MIGRATIONSIZEFILE = "analyzeResult.txt";
        public const string erRoleCoordinator = "Coordinators";
        public const string erRoleParticipant = "Participants";
        public const string erRoleObserver = "Observers";
		public const string addLinkToSPFileName = "AddLinkToSP.xml";
		public const string eRoomConfigurationFileName = "eRoomConfigurationsMoss.cfg";
		/// <summary>
		/// Static and not readonly, so the array and its period and space entries can be changed at
		/// run time.
		/// </summary>
		public static string[] UnPermitEndString = { ".", " " };

		public const int maxFileNumberPerFolder = 1000;
    }
}
