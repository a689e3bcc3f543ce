/*
 * Holds the backup config and a logger for the fetch-date report class, with no other state.
 */
using System.Reflection;
using Ralmeno.Common;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public class AuditorFetchDateReport
    {
        private ComArchBackupConfig mConfig;
        private EvtaBex mLog = EvtaBex.GetInstance(MethodInfo.GetCurrentMethod().DeclaringType);
    }
}
