/*
 * ICheckExist implementation that uses the SharePoint administration and user profile namespaces;
 * its logger is the static default.
 */
using Ralmeno.Common;
using Ralmeno.MySecurity;
using System.Management;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration; 
using Microsoft.Office.Server.UserProfiles;
using Microsoft.Office.Server.Administration;         

namespace Ralmeno.AgentSP2007
{
    public partial class SPUtilityChecker : ICheckExist
    {
        private static EvtaBex mLog = EvtaBex.DefaultLogger;
    }
}
