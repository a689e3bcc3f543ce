/*
 * Holds a request string and an EvtaBex log for each worker instance; both are null until set.
 */
using System.Security.Principal;
using System.Management;
using Ralmeno.SPDR2007HAMessage;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;
using Microsoft.SharePoint;


namespace Ralmeno.SPDR2007HACollectMiscInfo
{
    class ControlAgentInfoWorker
    {
        private string mRequest = null;
        private EvtaBex mLog = null;
    }
}
