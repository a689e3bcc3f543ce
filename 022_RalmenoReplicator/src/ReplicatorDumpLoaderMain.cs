/*
 * Keeps a static logger and a static job id, so one job id is shared by every caller in the
 * process.
 */
using System.Data.SqlClient;
using Ralmeno.Common;
using Ralmeno.DataTransfer;
using System.Security.Principal;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Runtime.CompilerServices;
namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 117524 $")]
    class ReplicatorDumpLoaderMain
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        static string mJobId;
    }
}
