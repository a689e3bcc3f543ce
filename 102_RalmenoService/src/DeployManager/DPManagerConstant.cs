/*
 * Shared deploy manager constants: folder and file names, process identifiers, request codes, time
 * limits, flags and buffer sizes, plus three static settings that can change at run time.
 */
namespace Ralmeno.Service.DeployManager
{
	public class DPManagerConstant
	{
		//Main dir
		public const string DESTINATION_DIR = "destination";
		public const string SOURCE_DIR = "source";
		public const string FEW_REPLICATOR_DIR = "FEWReplicator";
		public const string ROLLBACK_DIR = "Rollback";
		public const string SOLUTION_DIR = "Sulotion";
		public const string CONTENT_XML = "content.xml";
		public const string FEW_REPLICATOR_PRIMARY_IDENTIFIER = "FEWReplicatorPrimaryIdentifier";
		public const string FEW_REPLICATOR_SECONDARY_IDENTIFIER = "FEWReplicatorSecondaryIdentifier";
		public const string SOLUTION_PRIMARY_IDENTIFIER = "SolutionPrimaryIdentifier";
		public const string SOLUTION_SECONDARY_IDENTIFIER = "SolutionSecondaryIdentifier";
		/// <summary>
		/// A single bit, 2 to the 37th; being const lets SP2010AgentDLLMainEntry.CreateProcessor
		/// use it as the case label that picks DeploymentManagerProcessor.
		/// </summary>
		public const long AGENTTYPE = 137438953472L;
		public const string SQLITE_DBFILE_NAME = "FileSystemSQLite.db";
		public const string VSS_SERVICE = "VSS";
		public const string REPLICATOR_LISTENER_IDENTIFIER = "ReplicatorListenerIdentifier_V5";
		public const string REPLICATOR_LISTENER_SESSION_ID = "ReplicatorListenerSessionId_V5";
		public const string REPLICATOR_PRIMARY_IDENTIFIER = "ReplicatorPrimaryIdentifier_V5";
		public const string REPLICATOR_SECONDARY_IDENTIFIER = "ReplicatorSecondaryIdentifier_V5";
		public const int UPDATESETTINGSTYPE = 124;
		public const string PROCESS_START_FILE = "start.txt";
		public const string DUMP_FILENAME = "dumpload.ave";
		public const string DUMP_CONFIGFILENAME = "config.xml";
		//Request content info in backup advanced mode
		public const int REQUEST_CONTENT2007_ADVMODE_REPORT = 104;
		/// <summary>
		/// An absolute path on drive C, fixed at compile time rather than built from a folder
		/// setting.
		/// </summary>
		public const string DONNOTDELETETEMPFILE = "c:\\replicatordonotdeletefile.sleep";
		public const string CONTENTREPLICATOR_SECONDARY = "CONTENTREPLICATOR_SECONDARY";
		public const string CONTENTREPLICATOR_PRIMARY = "CONTENTREPLICATOR_PRIMARY";
		public const string PRIMARY_CONTENT_TREE = "PrimaryContentTree.txt";
		public const string SECONDARY_CONTENT_TREE = "SecondaryContentTree.txt";
		//Constants
		public const int KEEPALIVEWAITTIMEMINUTE = 5;
		public const int TIMEOUTMINUTE = 5;
		public const int IMPORTTIMEOUTMINUTE = 30;
		public const int BROWSERTIMEOUTMINUTE = 10;
		public const int WAITRESPONSESLEEPTIME = 500;
		public const string SUCCESSFLAG = "Success";
		public const string ERRORFLAG = "Error";
		public const int COMMITSL = 1;
		public const int BUFFERSIZE = 65536;
		/// <summary>
		/// These three are static but neither const nor readonly, so they start at false, 0 and 0,
		/// any code may assign them at run time, and readers see whatever was last assigned.
		/// </summary>
		public static bool COMPRESS_SERIALIZE_BUFFER;
		public static int FileToMediaBufferSize;
		public static int WaitForMessageCheckInterval;
	}
}
