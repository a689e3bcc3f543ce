/*
 * HAMessage sent to a receiver with the member SQL agent, the controlling agent, a job, and an int
 * request type and process id. ReceiverResponse has matching fields.
 */
using System.Xml.Serialization;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using Ralmeno.SPDRHA.SPDRHAUtility;
using Ralmeno.Common;


namespace Ralmeno.SPDRHA.SPDR2010HAMessage
{
    [AveVersion("$Revision: 103700 $")]
    public class ReceiverRequest 
    : HAMessage
    {
        public SQLAgentInfo mMemberAgent;
        public SPAgentInfo mControlAgent;
        public JobInfo mJob;
        public int mRequestType;
        public int mProcessId;

        public static string MessageName = "ReceiverRequest";
    }
}
