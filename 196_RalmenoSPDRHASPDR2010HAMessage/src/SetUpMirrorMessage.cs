/*
 * HAMessage for a mirroring setup on one database: the server, instance, port, role, mode and
 * agents, plus a result flag with error text.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class SetUpMirrorMessage : HAMessage
    {
        #region fields
        public int mPort;
        public string mServer;
        public string mInstance;
        public string mJobId;
        /// <summary>
        /// False by default, so an unset message reads as failed.
        /// </summary>
        public bool mSetupMirrorSucceed;
        public string mErrorMessage;
        public SqlMirroringRole mRole;

        public SPAgentInfo mSPAgentInfo;
        public SQLAgentInfo mSQLAgentInfo;

        public string mFullName;
        public string mDBName;

        public static string MessageName = "SetUpMirror";

        /// <summary>
        /// A second session pair, apart from the inherited one.
        /// </summary>
        public string mMirrorSessionId;
        public string mMirrorIdentifer;
        public SQLMirroringMode mMirroringMode;
        #endregion
    }
}
