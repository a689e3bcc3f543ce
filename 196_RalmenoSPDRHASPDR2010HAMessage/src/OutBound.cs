/*
 * HAMessage for the outbound side of a setup: the standby's endpoint and port, the certificates,
 * product and standby names, the agents, and a result flag with error text.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility;		
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 114736 $")]
    public class OutBound
    : HAMessage
    {
        #region fields

        /// <summary>
        ///  first part,initiationPortMemo 
        /// </summary>
        public string mMasterKey; // password of product;
        public string mEndpoint; //endpoint name of standby ;
        public int mPort;        //message port of standby.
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
        /// False until set, so an unfilled message reads as failed.
        /// </summary>
        public bool mOutBoundSucceed;
        public string mErrorMessage;
        public SPAgentInfo mSPAgentInfo;
        public SQLAgentInfo mSQLAgentInfo;

        /// <summary>
        /// Static, so it is shared by all instances; it is a name string, not per-message data.
        /// </summary>
        public static string MessageName = "Outbound";

        /// <summary>
        /// Separate from the inherited mSessionId and mIdentifer, so code must pick the right pair.
        /// </summary>
        public string mMirrorSessionId;
        public string mMirrorIdentifer;
        #endregion

       
    }
}
