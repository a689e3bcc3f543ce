/*
 * Holds the connection, eRoom context and lookup state for a user pre-scan. It declares fields
 * only and has no methods.
 */
using System.Collections;
using Ralmeno.Service;
using eRoom.eRoomAPI;
using Ralmeno.Common;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace Ralmeno.AgenteRoomMigrator 
{
	/// <summary>
	/// PreScan main.
	/// </summary>
	internal class PreScanUsersMain
	{
        #region Variables

		/// <summary>
		/// This value is bit 32, which fits only in a long, because 0x100000000 exceeds the range
		/// of both int and uint.
		/// </summary>
		private const long mMOSSAgentType = 0x100000000;
        private const string mSourceTreeFileName = "srcTree.txt";
        private const string mDestTreeFileName = "MOSSTree.txt";

        /// <summary>
        /// Static, so one logger instance is shared by every PreScanUsersMain.
        /// </summary>
        private static EvtaBex mLog;

        private ERUNetApplication mNetApplication;
        private ERUUserContext mUserContext;
        private IERUCommunity mCommunity;
        private IERUFacility mFacility;
        private IERURoom mRoom;
        private IERUSite mSite;
        private AveNetwork mNetWork = null;
        private AgentAccountInfo mDesAgent = null;

        private string mPlanId = null;
        private Report mReport = null;
        private XmlDocument mPreScanMessage = null;

        /// <summary>
        /// ArrayList and Hashtable are untyped, so elements must be cast when they are read.
        /// </summary>
        private ArrayList mUserInConfigList = null;
        private ArrayList mEmailInConigList = null;
        private Hashtable mAllDirectoryDomain = null;
        private ArrayList mDirectoryConnection = null;
        private string mSPVersion = null;

        #endregion
    }
}
