/*
 * HAMessage reporting an inbound setup between product and standby: the names, server, instance,
 * certificates and agents, plus a result flag with error text.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Ralmeno.SPDRHA.SPDRHAUtility;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    public class InBound
    : HAMessage
    {
        /// <summary>
        ///  first part,initiationPortMemo 
        /// </summary>
        public string mLogin; 
        public string mUser;
        public string mCertificate;

        // second part,transportPortMemo
        public string mProductFullName;
        public string mStandbyFullName;
        public string mProductShortName;
        public string mStandbyShortName;
        public string mServer;
        public string mInstance;
        public string mCertificateBin;
        public string mJobId;
        /// <summary>
        /// Defaults to false, so a message whose flag is never set reads as failed.
        /// </summary>
        public bool mInBoundSucceed;
        public string mErrorMessage;
        public SPAgentInfo mSPAgentInfo;
        public SQLAgentInfo mSQLAgentInfo;

        public static string MessageName = "Inbound";

        /// <summary>
        /// A second session and identifier pair, separate from the inherited mSessionId and
        /// mIdentifer.
        /// </summary>
        public string mMirrorSessionId;
        public string mMirrorIdentifer;
    }
}
