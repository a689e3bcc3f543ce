/*
 * Holds the state of one task for a collector: the task message, its sender, a session id, a
 * result message and a log.
 */
namespace Ralmeno.SPDRHA.SPDR2010HACollectMiscInfo
{
    using System.Data.SqlClient;
    using Ralmeno.Common;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Administration;
    using Microsoft.SharePoint.WebControls;
    using SPDR2010HAMessage;

    [AveVersion("$Revision: 122340 $")]
    internal class SPDR2007HACollector
    {
        private Ralmeno.Common.EvtaBex mLog;
        private Ralmeno.Common.AveMessage mTaskMsg;
        /// <summary>
        /// The sender is kept as a plain string beside the message.
        /// </summary>
        private string mTaskMsgSender;
        private string mSessionId;
        private Ralmeno.Common.AveMessage mResultMsg;
    }
}
