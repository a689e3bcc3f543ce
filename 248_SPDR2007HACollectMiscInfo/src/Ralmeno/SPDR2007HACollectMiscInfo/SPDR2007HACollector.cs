/*
 * Keeps the state of one collector: a task message and its sender, a session id, a result message
 * and a log.
 */
using Ralmeno.SPDR2007HAUtility;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAMessage;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace Ralmeno.SPDR2007HACollectMiscInfo
{
    [AveVersion("$Revision: 124375 $")]
    class SPDR2007HACollector
    {
        private EvtaBex mLog;
        private AveMessage mTaskMsg;
        private string mTaskMsgSender;
        private string mSessionId;
        private AveMessage mResultMsg;
    }
}
