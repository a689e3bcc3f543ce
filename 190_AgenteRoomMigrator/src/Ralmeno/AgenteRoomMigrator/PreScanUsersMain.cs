/*
 * Declares the state for a pre-scan of users: an eRoom manager, facility and room, a network and
 * destination agent account, a plan id, a report, an XML message document, and collections of
 * configured users, emails, directory domains and directory connections.
 */
using System.Collections;
using Ralmeno.Common;
using eRoomAPI;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Xml;

namespace Ralmeno.AgenteRoomMigrator
{
	class PreScanUsersMain
	{
		/// <summary>
		/// 4294967296 is 2 to the 32nd, just above the uint range, so it needs a long.
		/// </summary>
		private const long mMOSSAgentType = 4294967296L;
		private const string mSourceTreeFileName = "srcTree.txt";
		private const string mDestTreeFileName = "MOSSTree.txt";

		private static EvtaBex mLog;

		private ERUSvrManagerClass mManager;
		private IERUFacility mFacility;
		private IERURoom mRoom;
		private AveNetwork mNetWork;
		private AgentAccountInfo mDesAgent;
		private string mPlanId;
		private Report mReport;
		private XmlDocument mPreScanMessage;
		private ArrayList mUserInConfigList;
		private ArrayList mEmailInConigList;
		private Hashtable mAllDirectoryDomain;
		private ArrayList mDirectoryConnection;
		private string mSPVersion;
    }
}
