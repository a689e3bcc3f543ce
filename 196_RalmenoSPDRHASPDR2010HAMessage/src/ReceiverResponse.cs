/*
 * Reply holding the job, port, process and keep-alive identifiers. It does not derive from
 * HAMessage, so it declares its own mIdentifer and mSessionId.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Ralmeno.SPDRHA.SPDRHAUtility;

namespace Ralmeno.SPDRHA.SPDR2010HAMessage 
{
    public class ReceiverResponse
    {
        public SQLAgentInfo mMemberAgent;
        public JobInfo mJob;
        public string mErrorInfo;

        public int mPort;
        public int mRequestType;
        public int mProcessId;
        public string mIdentifer;
        public string mSessionId;
        public string mKeepAliveSessionId;
        public string mKeepAliveIdentifier;

        public static string MessageName = "ReceiverResponse";
    }
}
