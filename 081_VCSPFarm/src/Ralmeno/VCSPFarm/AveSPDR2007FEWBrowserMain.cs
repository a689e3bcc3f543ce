/*
 * Holds a shared EvtaBex logger, an AveEnv, a deadline and an AveMQClient; no member shown reads
 * them.
 */
using System;
using System.Management;
using Ralmeno.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;


namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 103708 $")]
    class AveSPDR2007FEWBrowserMain
    {
        static EvtaBex mLog;
        private AveEnv env;
        private DateTime mDeadLine;
        private AveMQClient mClient;
        
    }
}
